using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Timers;

namespace LogTracerPack
{
    public class LogTracer
    {
        #region Private Fields

        string _log_trace_file = "";
        private System.Timers.Timer timer;
        Queue myQ = new Queue();
        private bool _log_trace_run;
        private bool _debugmode;
        private Crypt crypt;
        #endregion

        #region Constructors and Destructors
        public LogTracer(string log_trace_file, bool log_trace_run, bool debugmode): this(log_trace_file, log_trace_run, debugmode, "")
        {
        }

        public LogTracer(string log_trace_file, bool log_trace_run, bool debugmode, string key)
        {
            _log_trace_file = log_trace_file;
            _log_trace_run = log_trace_run;
            _debugmode = debugmode;

            if (key.Length > 0)
            {
                crypt = new Crypt(key);
            }

            timer = new System.Timers.Timer(100);
            // Hook up the Elapsed event for the timer.
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Tick);

            DeleteExistingLogFile();
            if (_log_trace_run)
            {
                this.StartLog();
            }
        }
        #endregion

        public void StartLog()
        {
            timer.Start();
        }

        public void StopLog()
        {
            timer.Stop();
            SvuotaCoda();
        }

        private void SvuotaCoda()
        {
            try
            {
                lock (myQ)
                {
                    if (myQ.Count > 0)
                    {
                        StreamWriter streamWriter = new StreamWriter(_log_trace_file, true, Encoding.UTF8);
                        try
                        {
                            while (myQ.Count > 0)
                            {
                                if (crypt != null)
                                {
                                    streamWriter.WriteLine(crypt.EncryptString((string)myQ.Dequeue()));
                                }
                                else
                                {
                                    streamWriter.WriteLine((string)myQ.Dequeue());
                                }
                                streamWriter.Flush();
                            }
                        }
                        finally
                        {
                            streamWriter.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void timer_Tick(Object source,
                         ElapsedEventArgs e)
        {
            this.SvuotaCoda();
        }


        /// <summary>
        /// Write text to the debug trace if debug tracing has been enabled.
        /// </summary>
        /// <param name="traceMessage">The text to write.</param>
        public void Trace(string traceMessage)
        {
            Trace(traceMessage, "", true);
        }

        /// <summary>
        /// Write text to the debug trace if debug tracing has been enabled.
        /// </summary>
        /// <param name="traceMessage">The text to write.</param>
        public void Trace(string traceMessage, string message_type)
        {
            this.Trace(traceMessage, message_type, true);
        }

        /// <summary>
        /// Builds the trace string from the passed message, and then queues it for writing to the log file.
        /// </summary>
        public void Trace(string message, string message_type, bool showTimestamp)
        {
            if (_log_trace_run)
            {
                string timestamp = string.Format("{0} {1}:{2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), DateTime.Now.Millisecond.ToString());
                string all = "";


                if (message_type != String.Empty)
                {
                    all = string.Format("[{0}] ", message_type);
                }
                if (showTimestamp)
                {
                    all += string.Format("{0} ", timestamp);
                }
                all += (all.Length > 0) ? ": " : "";
                all += string.Format("{0}", message);

                lock (myQ)
                {
                    myQ.Enqueue(all);
                }
            }
        }

        /// <summary>
        /// Trace an information message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Information(string traceMessage)
        {
            Trace(traceMessage, "INFO");
        }

        /// <summary>
        /// Trace a warning message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Warning(string traceMessage)
        {
            Trace(traceMessage, "WARN");
        }

        public void Trace_New_Line()
        {
            Trace("", "", false);
        }

        /// <summary>
        /// Trace an error message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Error(string traceMessage)
        {
            Trace(traceMessage, "ERR");
        }

        /// <summary>
        /// Trace a debug message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Debug(string traceMessage)
        {
            if (_debugmode)
            {
                Trace(traceMessage, "DEBUG");
            }
        }

        /// <summary>
        /// Trace a start message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Start(string traceMessage)
        {
            Trace(traceMessage, "START");
        }

        /// <summary>
        /// Trace a stop message.
        /// </summary>
        /// <param name="traceMessage">The message to trace.</param>
        public void Trace_Stop(string traceMessage)
        {
            Trace(traceMessage, "STOP");
        }

        private void DeleteExistingLogFile()
        {
            if (File.Exists(_log_trace_file))
            {
                try
                {
                    File.Delete(_log_trace_file);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
