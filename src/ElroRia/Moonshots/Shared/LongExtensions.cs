/*
 * Formats long values as times: seconds as a clock string, ticks as a local date and time.
 */
namespace ElroRia.Moonshots.Shared
{
    public static class LongExtensions
    {
	    public static string ToTimeString(this long seconds)
	    {
	        // NOTE: The timestring has the following format: HH:MM:ss
            System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(seconds);
            string daysText = Systems.Get<LocalizationSystem>().Text("d");
            // From one day up, the day count and the localized "d" text come first: 90061 seconds
            // gives 1, that text, then " 01:01:01".
            if (timeSpan.Days > 0) return string.Format("{0}" + daysText + " {1:D2}:{2:D2}:{3:D2}", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            else return string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
	    }

        public static string ToDateTimeString(this long ticks)
        {
            System.DateTime date = new System.DateTime(ticks);
            return string.Format("{0} {1}", date.ToShortDateString(), date.ToLongTimeString());
        }
    }
}
