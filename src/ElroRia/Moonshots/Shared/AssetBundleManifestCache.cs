using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Reads a bundle manifest once. Full bundle names may carry the bundle's hash appended as
	/// "_hash"; the name without it is the no-hash name.
	/// </summary>
	public class AssetBundleManifestCache
	{
		private readonly AssetBundleManifest _manifest;
		private readonly Dictionary<string, string> _noHashNames = new Dictionary<string, string>();
		private readonly Dictionary<string, string> _fullNames = new Dictionary<string, string>();
		private readonly Dictionary<string, string[]> _dependencies = new Dictionary<string, string[]>();

		public AssetBundleManifestCache(AssetBundleManifest manifest)
		{
			_manifest = manifest;
			AllBundlesWithVariant = manifest.GetAllAssetBundlesWithVariant();

			string[] allBundles = manifest.GetAllAssetBundles();
			for (int i = 0; i < allBundles.Length; i++)
			{
				string fullName = allBundles[i];
				string noHashName = fullName.Replace("_" + manifest.GetAssetBundleHash(fullName).ToString(), string.Empty);
				_noHashNames[fullName] = noHashName;
				_fullNames[noHashName] = fullName;
				_dependencies[fullName] = manifest.GetAllDependencies(fullName);
			}
		}

		public string[] AllBundlesWithVariant { get; private set; }

		/// <summary>
		/// A name that is not a full bundle name comes back unchanged.
		/// </summary>
		public string GetAssetBundleNameNoHash(string assetBundleName)
		{
			string noHashName;
			return _noHashNames.TryGetValue(assetBundleName, out noHashName) ? noHashName : assetBundleName;
		}

		/// <summary>
		/// A full or unknown name comes back unchanged.
		/// </summary>
		public string GetFullAssetBundleName(string assetBundleName)
		{
			string fullName;
			return _fullNames.TryGetValue(assetBundleName, out fullName) ? fullName : assetBundleName;
		}

		/// <summary>
		/// A fresh array each call, so callers may change it; empty for an unknown name.
		/// </summary>
		public string[] GetAllDependencies(string assetBundleName)
		{
			string[] dependencies;
			return _dependencies.TryGetValue(assetBundleName, out dependencies) ? (string[])dependencies.Clone() : new string[0];
		}

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			return _manifest.GetAssetBundleHash(assetBundleName);
		}
	}
}
