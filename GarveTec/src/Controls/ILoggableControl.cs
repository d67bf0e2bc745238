/*
 * Contract for controls that take a LogTracer and print debug trace messages.
 */
using LogTracerPack;

namespace GarveTec.Controls
{
    public interface ILoggableControl
    {
        void SetLogTracer(LogTracer logTracer);
        void PrintDebugTrace(string message);
    }
}
