using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// A loaded bundle with the count of its users; the bundle is unloaded when the count reaches 0.
	/// </summary>
	public class LoadedAssetBundle
	{
		public AssetBundle m_AssetBundle;
		public int m_ReferencedCount;

		public LoadedAssetBundle(AssetBundle assetBundle)
		{
			m_AssetBundle = assetBundle;
			m_ReferencedCount = 1;
		}
	}
}
