using System;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// The bundles shipped in StreamingAssets, read from StreamingBundlesManifest.json as
	/// {"AssetBundles": ["name", ...]}.
	/// </summary>
	[Serializable]
	public class StreamingAssetsManifestCache
	{
		public List<string> AssetBundles = new List<string>();

		public bool Contains(string bundleName)
		{
			return AssetBundles.Contains(bundleName);
		}
	}
}
