/*
 * Converts between DateTime and Unix timestamps counted in seconds from 1970 UTC, and reads the
 * current UTC time in that form.
 */
using System;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class TimestampUtil
    {
        public static readonly DateTime EpochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Positive while the timestamp is still ahead: CurrentTime + 60 gives about 60.
        /// </summary>
        public static double SecondsTill(double timestamp)
        {
            return timestamp - CurrentTime;
        }

        public static double CurrentTime
        {
            get { return (DateTime.UtcNow - EpochStart).TotalSeconds; }
        }

        public static double CurrentTimeMilliseconds
        {
            get { return (DateTime.UtcNow - EpochStart).TotalMilliseconds; }
        }

        public static TimeSpan UtcOffset
        {
            get 
            {
                TimeZone tz = TimeZone.CurrentTimeZone;
                // Measured at the present local time, so the offset follows daylight saving.
                return tz.GetUtcOffset (DateTime.Now);
            }
        }
        
        public static long ConvertToTimestamp(DateTime value)
        {
            // DateTime subtraction ignores Kind, so a local DateTime is counted as if it were UTC.
            // The cast drops any fraction of a second.
            return (long) (value - EpochStart).TotalSeconds;
        }

        public static DateTime ConvertToDateTime(double timestamp)
        {
            // The result has Kind Utc because EpochStart does.
            return EpochStart.AddSeconds(timestamp);
        }
    }
}
