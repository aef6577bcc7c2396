using System;
using UnityEngine;

namespace MelvoLia.Configuration
{
    [Serializable]
    public class LogConfiguration : ScriptableObject
    {
        public const string SELECTED_LOG_MESSAGES_KEY = "SelectedLogMessages";
        
        /// <summary>
        /// Flag mask read by CyleNor. Errors are logged whatever it holds.
        /// </summary>
        public LogMessageType SelectedLogMessages = LogMessageType.GENERIC;
    }
}
