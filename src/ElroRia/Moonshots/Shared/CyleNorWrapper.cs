/*
 * Adapts the static CyleNor logger to ILog: each method forwards the message, leaves the type at
 * UNKNOWN and casts context, which must be null or a UnityEngine.Object.
 */
using MelvoLia;

namespace ElroRia.Moonshots.Shared
{
	public class CyleNorWrapper : ILog
	{
		public void Log(object message, object context = null)
		{
			CyleNor.Log(message, context: (UnityEngine.Object)context);
		}

		public void LogWarning(object message, object context = null)
		{
			CyleNor.LogWarning(message, context: (UnityEngine.Object)context);
		}

		public void LogError(object message, object context = null)
		{
			CyleNor.LogError(message, context: (UnityEngine.Object)context);
		}
	}
}
