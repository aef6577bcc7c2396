using System.Diagnostics;

namespace ElroRia.Moonshots.Shared
{
    public static class DebugDataEntryUtils
    {
        public static Stopwatch StartStopWatch()
        {
            return Stopwatch.StartNew();
        }
    }
}
