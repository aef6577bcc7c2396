/*
 * Event carrying a download failure's error text and bundle name, filled after construction
 * through Set, which returns the same instance for chaining.
 */
namespace ElroRia.Moonshots.Shared
{
	public class AssetBundleDownloadErrorEvent : GameEvent
	{
		public AssetBundleDownloadErrorEvent()
		{
		}

		public string Error {get; private set;}

		public string AssetBundleName { get; private set; }
		public AssetBundleDownloadErrorEvent Set(string error, string assetBundleName)
		{
			Error = error;
			AssetBundleName = assetBundleName;
			return this;
		}
	}
}
