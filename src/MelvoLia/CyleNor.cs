/*
 * Static logger over UnityEngine.Debug with per-type filtering and coloring. Every public log call
 * ends in Log(LogType, ...), which prints to the console under unit tests and otherwise passes to
 * UnityLog. UnityLog drops non-error messages whose type is outside the configured mask. It then
 * builds a header of local time and, for typed messages, a colored type tag, and sends the text to
 * the matching Debug method. The configuration is loaded lazily on first use and cached for the
 * rest of the session.
 */
using MelvoLia.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace MelvoLia
{
	public static class CyleNor
    {
        /// <summary>
        /// Set this before the first log call: it also decides which configuration the lazy loader
        /// builds, and that choice is cached.
        /// </summary>
        public static bool IsUnitTest = false;

        private const string NewLine = "\n";

        /// <summary>
        /// Holds one color per message type, computed on first request and kept.
        /// </summary>
        private static Dictionary<LogMessageType, Color> _messageColors = new Dictionary<LogMessageType, Color>();

        private static LogConfiguration internalConfig;

        private static LogConfiguration config
        {
            get
            {
                // The first access loads or creates the configuration; a later change to
                // IsUnitTest does not replace it.
                if (internalConfig == null) internalConfig = GetCustomConfig();
                return internalConfig;
            }
        }

        /// <summary>
        /// Calls to these methods are removed at compile time, arguments included, unless the
        /// calling code defines one of these symbols.
        /// </summary>
        [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("DEBUG"), Conditional("FORCE_LOGS")]
        public static void LogError(object messageContainer, LogMessageType messageType = LogMessageType.UNKNOWN, UnityEngine.Object context = null)
        {
            Log(LogType.Error, messageContainer, messageType, context);
        }

        [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("DEBUG"), Conditional("FORCE_LOGS")]
        public static void LogWarning(object messageContainer, LogMessageType messageType = LogMessageType.UNKNOWN, UnityEngine.Object context = null)
        {
            Log(LogType.Warning, messageContainer, messageType, context);
        }

        [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("DEBUG"), Conditional("FORCE_LOGS")]
        public static void Log(object messageContainer, LogMessageType messageType = LogMessageType.UNKNOWN, UnityEngine.Object context = null)
        {
            Log(LogType.Log, messageContainer, messageType, context);
        }

        [Conditional("UNITY_EDITOR"), Conditional("DEVELOPMENT_BUILD"), Conditional("DEBUG"), Conditional("FORCE_LOGS")]
        public static void Log(LogType unityType, object messageContainer, LogMessageType messageType, UnityEngine.Object context)
        {
            if (IsUnitTest)
            {
                Console.WriteLine("Unit test Logger wrappper: " + unityType + " " + messageContainer);
                return;
            }

            UnityLog(unityType, messageContainer, messageType, context);
        }

        private static bool IsMessageAllowed(LogMessageType messageType)
        {
            // A type passes when it shares a set bit with the mask; a type whose value is 0 never
            // passes.
            return (messageType & config.SelectedLogMessages) != 0;
        }

        public static Color GetMessageColor(LogMessageType messageType)
        {
            // Sin and cos keep red and green within 0.5 to 1, while tan is unbounded and the
            // Color32 cast clamps it; a type with value 1 gives about (0.68, 0.99, 0.68).
            if (!_messageColors.ContainsKey(messageType))
            {
                // This way we get pretty different colors per messageType
                _messageColors[messageType] = new Color(
                    0.75f + (Mathf.Sin((int)messageType * 50) * 0.25f),
                    0.75f + (Mathf.Cos((int)messageType * 50) * 0.25f),
                    0.75f + (Mathf.Tan((int)messageType * 50) * 0.25f)
                );
            }
            return _messageColors[messageType];
        }

        private static void UnityLog(LogType unityLogType, object messageContainer, LogMessageType messageType, UnityEngine.Object context)
        {
            // Errors skip the mask, so DisableAllLogs still lets them through.
            if (unityLogType == LogType.Error || IsMessageAllowed(messageType))
            {
                // Only untyped messages get keyword coloring; typed ones get the tag in the header
                // instead.
                if (messageType == LogMessageType.UNKNOWN)
                    messageContainer = FormatMessage(messageContainer);

                Color messageColor = GetMessageColor(messageType);
                string timeHeader = string.Format("{0} ", DateTime.Now.ToString("HH:mm:ss"));
                // A typed header looks like "hh:mm:ss  <color=#RRGGBB>[TYPE]</color> ", with the
                // tag tinted by GetMessageColor.
                string messageHeader = (
                    messageType == LogMessageType.UNKNOWN ?
                    timeHeader :
                    string.Format(
                        "{0} <color=#{1}>[{2}]</color> ",
                        timeHeader,
                        ColorToHex((Color32)messageColor),
                        messageType
                    )
                );

                switch (unityLogType)
                {
                    case LogType.Error:
                        UnityEngine.Debug.LogError(messageHeader + messageContainer + NewLine, context);
                        break;
                    // Assert messages produce no output.
                    case LogType.Assert:
                        break;
                    case LogType.Warning:
                        UnityEngine.Debug.LogWarning(messageHeader + messageContainer + NewLine, context);
                        break;
                    case LogType.Log:
                        UnityEngine.Debug.Log(messageHeader + messageContainer + NewLine, context);
                        break;
                    case LogType.Exception:
                        // An Exception message is logged as it is; anything else is wrapped in a
                        // new Exception with the header.
                        Exception exception = messageContainer as Exception;
                        UnityEngine.Debug.LogException(exception ?? new Exception(messageHeader + messageContainer.ToString()), context);
                        break;
                    default:
                        UnityEngine.Debug.LogException(new Exception("Unknown log type!"), context);
                        break;
                }
            }
        }

        private static object FormatMessage(object messageContainer)
        {
            string messageString = messageContainer as string;
            // Non-string and empty messages pass through unchanged.
            if (string.IsNullOrEmpty(messageString)) { return messageContainer; }

            // Finds the first bracketed upper-case keyword; every occurrence of it is then wrapped
            // in a color tag, so "[NET] lost [NET]" tints both.
            var keywordMatch = Regex.Match(messageString, @"\[([A-Z-_]+)\]");
            if (!keywordMatch.Success || keywordMatch.Groups.Count <= 1) { return messageContainer; }

            string keyword = keywordMatch.Value;
            string coloredKeyword = string.Format("<color=#{0}>{1}</color>", ColorToHex((Color32)StringToColor(keyword)), keyword);

            return messageString.Replace(keyword, coloredKeyword);
        }

        private static LogConfiguration GetCustomConfig()
        {
            if (IsUnitTest)
            {
                return ScriptableObject.CreateInstance<DefaultLogConfiguration>();
            }

            // Check if we have a configuration / resource
            LogConfiguration config = Resources.Load<LogConfiguration>("Configuration/CustomLogConfiguration");
            // When no asset is found under the Resources path, a warning is logged and a default
            // is built, and this happens once because the result is cached.
            if (config != null) return config;

            // Log warning
            var messageContainer = new StringBuilder();
            messageContainer.Append("No CustomLogConfiguration found at Resources/CustomLogConfiguration/");
            messageContainer.AppendLine("If you want to customize the GGLogs, simply create a ScriptableObject from LogConfiguration");
            UnityEngine.Debug.LogWarning(messageContainer);

            // Create default config, since we found no custom config
            return ScriptableObject.CreateInstance<DefaultLogConfiguration>();
        }

        public static void EnableAllLogs()
        {
            // Both methods change the cached configuration, loading it first if none is cached
            // yet.
            config.SelectedLogMessages = LogMessageType.GENERIC;
        }

        public static void DisableAllLogs()
        {
            config.SelectedLogMessages = LogMessageType.NONE;
        }

        private static string ColorToHex(Color32 color)
        {
            // Gives red, green and blue as two hex digits each, with no alpha: (255,128,0) gives
            // "FF8000".
            return color.r.ToString("X2")
                + color.g.ToString("X2")
                + color.b.ToString("X2");
        }

        private static Color StringToColor(string value)
        {
            int hashCode = Mathf.Abs(value.GetHashCode());
            // The hue takes one of 256 steps from the hash, with full saturation and brightness
            // 0.8, so equal keywords get equal colors within a run.
            float hue = hashCode % 256 / 256.0f;
            return Color.HSVToRGB(hue, 1.0f, 0.8f);
        }
    }
}
