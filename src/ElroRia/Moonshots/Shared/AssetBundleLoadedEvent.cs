/*
 * Event naming a loaded bundle; Set stores the name and returns the instance, so construction and
 * filling chain in one expression.
 */
namespace ElroRia.Moonshots.Shared
{
	public class AssetBundleLoadedEvent : GameEvent
	{
		public AssetBundleLoadedEvent()
		{
		}

		public string AssetBundleName { get; private set; }
		public AssetBundleLoadedEvent Set(string assetBundleName)
		{
			AssetBundleName = assetBundleName;
			return this;
		}
	}
}
