using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Lists every bundled asset with its guid and bundle. Init must run before any lookup; a
	/// later entry with the same guid or name wins.
	/// </summary>
	public class AssetDatabaseReference : ScriptableObject
	{
		public string Version;
		public List<AssetInformation> assets = new List<AssetInformation>();

		private Dictionary<string, AssetInformation> _assetsByGuid;
		private Dictionary<string, AssetInformation> _assetsByName;

		public void Init()
		{
			_assetsByGuid = new Dictionary<string, AssetInformation>(assets.Count);
			// Asset names are matched ignoring case, as bundles do.
			_assetsByName = new Dictionary<string, AssetInformation>(assets.Count, StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < assets.Count; i++)
			{
				_assetsByGuid[assets[i].Guid] = assets[i];
				_assetsByName[assets[i].Name] = assets[i];
			}
		}

		/// <summary>
		/// Null for an unknown guid.
		/// </summary>
		public AssetInformation GetAssetInformation(string guid)
		{
			AssetInformation assetInformation;
			return guid != null && _assetsByGuid.TryGetValue(guid, out assetInformation) ? assetInformation : null;
		}

		/// <summary>
		/// Null for an unknown asset name.
		/// </summary>
		public string GetAssetBundleName(string assetName)
		{
			AssetInformation assetInformation;
			return assetName != null && _assetsByName.TryGetValue(assetName, out assetInformation) ? assetInformation.AssetBundle : null;
		}
	}
}
