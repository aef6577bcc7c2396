/*
 * Formats a TimeSpan as hours:minutes:seconds without days, so 26 hours gives "02:00:00".
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public static class TimeSpanExtensions
    {
        public static string ToFormattedString(this TimeSpan TimeSpan)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", TimeSpan.Hours, TimeSpan.Minutes, TimeSpan.Seconds);
        }
    }
}
