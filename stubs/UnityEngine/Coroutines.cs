// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): what a coroutine may yield.
// The host (Host/Host.cs) resumes a routine in a later frame: after null or WaitForEndOfFrame in the next
// frame, after WaitForSeconds once that much scaled time has passed, after an AsyncOperation or a
// CustomYieldInstruction once it is done.
namespace UnityEngine
{
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class Coroutine
	{
		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// Done at the start of the frame after the one that began it.
	/// </summary>
	public class AsyncOperation
	{
		internal bool isDone;

		internal AsyncOperation()
		{
		}
	}
}
