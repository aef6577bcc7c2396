/*
 * A single hook, OnPrebuild, that returns a bool to its caller.
 */
namespace ElroRia.Moonshots.Shared
{
	public interface IPrebuildCallbackReceiver
	{
		bool OnPrebuild();
	}
}
