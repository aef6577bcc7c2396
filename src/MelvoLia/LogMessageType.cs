using System;

namespace MelvoLia
{
    /// <summary>
    /// Log categories as flags. NONE passes no filter and GENERIC every filter; UNKNOWN is the type
    /// of untagged messages.
    /// </summary>
    [Flags]
    public enum LogMessageType
    {
        NONE = 0,
        UNKNOWN = 1,
        GENERIC = ~0
    }
}
