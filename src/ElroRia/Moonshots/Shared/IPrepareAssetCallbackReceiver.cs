/*
 * A single hook, OnPrepareAsset, that returns a bool to its caller.
 */
namespace ElroRia.Moonshots.Shared
{
	public interface IPrepareAssetCallbackReceiver
	{
		bool OnPrepareAsset();
	}
}
