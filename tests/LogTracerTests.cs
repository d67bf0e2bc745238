/*
 * Checks the log tracer by building one on a file in a fresh temp folder, tracing lines through it
 * and reading the file back. The checks cover each line's type tag, time stamp and text, debug
 * filtering, the deleting of an old file, and per-tracer encryption. Each check calls StopLog
 * before reading, except the timer check, which polls until the tracer's own timer has written the
 * file.
 */
using System.IO;
using System.Linq;
using System.Threading;
using LogTracerPack;
using Xunit;

public class LogTracerTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder and never sees
    /// another's log.
    /// </summary>
    private readonly string file = Path.Combine(TestFiles.NewFolder(), "trace.log");

    /// <summary>
    /// Each message is the lower-case form of its type tag, which lets the theory check every
    /// line's tag and text together.
    /// </summary>
    private static void TraceEveryType(LogTracer logTracer)
    {
        logTracer.Trace_Start("start");
        logTracer.Trace_Information("info");
        logTracer.Trace_Warning("warn");
        logTracer.Trace_Error("err");
        logTracer.Trace_Debug("debug");
        logTracer.Trace_New_Line();
        logTracer.Trace_Stop("stop");
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WritesTypedTimeStampedLinesAndDebugOnlyInDebugMode(bool debugmode)
    {
        // With the second argument true the tracer writes to the file; with the third false, debug
        // lines are dropped.
        LogTracer logTracer = new LogTracer(file, true, debugmode);
        TraceEveryType(logTracer);
        logTracer.StopLog();

        string[] lines = File.ReadAllLines(file);
        string[] types = debugmode ? new[] { "START", "INFO", "WARN", "ERR", "DEBUG" } : new[] { "START", "INFO", "WARN", "ERR" };
        // Two more lines than types: the empty line from Trace_New_Line and the STOP line; without
        // debug mode that is 4 + 2 = 6.
        Assert.Equal(types.Length + 2, lines.Length);
        for (int i = 0; i < types.Length; i++)
        {
            Assert.StartsWith("[" + types[i] + "] ", lines[i]);
            // For the ERR line the text is "err", so the line must end in " : err".
            Assert.EndsWith(" : " + types[i].ToLower(), lines[i]);
            Assert.Matches(@"\d+:\d+:\d+", lines[i]);
        }
        Assert.Equal("", lines[types.Length]);
        Assert.StartsWith("[STOP] ", lines.Last());
    }

    [Fact]
    public void TheTimerWritesTheQueuedLines()
    {
        LogTracer logTracer = new LogTracer(file, true, false);
        logTracer.Trace_Information("from the timer");
        // No StopLog here: wait up to 50 × 100 ms = 5 s for the timer to create the file.
        for (int i = 0; i < 50 && !File.Exists(file); i++)
            Thread.Sleep(100);
        Assert.EndsWith(": from the timer", File.ReadAllLines(file).Single());
        logTracer.StopLog();
    }

    [Fact]
    public void AnOldFileIsDeletedAndNothingIsWrittenWhenNotRunning()
    {
        File.WriteAllText(file, "old run");
        // Not running (false): the constructor still deletes the file left by an earlier run, and
        // tracing afterwards writes nothing.
        LogTracer logTracer = new LogTracer(file, false, true);
        Assert.False(File.Exists(file));

        TraceEveryType(logTracer);
        logTracer.StopLog();
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void WithAKeyEachLineIsEncryptedAndDecryptsWithTheSameKey()
    {
        LogTracer logTracer = new LogTracer(file, true, false, "brand-log-key");
        // A second log keeps its own key, even one longer than the cipher's 32 bytes.
        string otherFile = Path.Combine(TestFiles.NewFolder(), "other.log");
        string longKey = "a-brand-log-key-longer-than-32-characters";
        LogTracer otherTracer = new LogTracer(otherFile, true, false, longKey);
        logTracer.Trace_Information("secret");
        logTracer.Trace_Error("failure città");
        otherTracer.Trace_Warning("other");
        logTracer.StopLog();
        otherTracer.StopLog();

        string[] lines = File.ReadAllLines(file);
        Assert.Equal(2, lines.Length);
        // Neither the message nor its type tag may appear in plain text on any line.
        Assert.DoesNotContain(lines, line => line.Contains("secret") || line.Contains("INFO"));
        Crypt crypt = new Crypt("brand-log-key");
        Assert.StartsWith("[INFO] ", crypt.DecryptString(lines[0]));
        Assert.EndsWith(": secret", crypt.DecryptString(lines[0]));
        // The non-ASCII character must come back unchanged after decrypting.
        Assert.EndsWith(": failure città", crypt.DecryptString(lines[1]));
        Assert.EndsWith(": other", new Crypt(longKey).DecryptString(File.ReadAllLines(otherFile).Single()));
        // A wrong key gives back the text it was handed.
        string encrypted = new Crypt("brand-log-key").EncryptString("[INFO] secret");
        Assert.Equal(encrypted, new Crypt("another-key").DecryptString(encrypted));
    }
}
