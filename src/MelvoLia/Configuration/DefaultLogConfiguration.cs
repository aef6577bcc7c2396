/*
 * Fallback configuration CyleNor creates when none loads; selects GENERIC messages.
 */
namespace MelvoLia.Configuration
{
    public class DefaultLogConfiguration : LogConfiguration
    {
        public DefaultLogConfiguration()
        {
            this.SelectedLogMessages = LogMessageType.GENERIC;
        }
    }
}
