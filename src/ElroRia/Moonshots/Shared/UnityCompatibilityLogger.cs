/*
 * Calls to Log are kept only where UNITY_EDITOR is defined, because of the Conditional attribute.
 * In the editor it switches on the given version, and for its only case checks DEBUG_TOGGLE, which
 * Convert.ToBoolean reads as false.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace ElroRia.Moonshots.Shared
{
    public static class UnityCompatibilityLogger
    {
        private const string DEBUG_TOGGLE = "false";

        public enum UnityVersion
        {
            Unity5_6_1_p3
        }

        /// <summary>
        /// When the symbol is missing, the call and the evaluation of its arguments are both
        /// removed at the call site.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public static void Log(UnityVersion unityVersion, string issue, UnityEngine.Object context = null)
        {
            switch (unityVersion)
            {
                case UnityVersion.Unity5_6_1_p3:

                    if (Convert.ToBoolean(DEBUG_TOGGLE))
                    {
                    }

                    break;
                default:
                    break;
            }
        }
    }
}
