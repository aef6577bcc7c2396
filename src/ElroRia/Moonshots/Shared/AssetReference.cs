using System;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Points at an asset by its guid. Bundle and asset name are looked up on each read, and are
	/// null while the guid cannot be resolved.
	/// </summary>
	[Serializable]
	public class AssetReference
	{
		[SerializeField]
		private string guid;

		public string AssetBundleName
		{
			get
			{
				AssetInformation assetInformation = AssetReferenceResolver.GetAssetInformation(guid);
				return assetInformation != null ? assetInformation.AssetBundle : null;
			}
		}

		public string AssetName
		{
			get
			{
				AssetInformation assetInformation = AssetReferenceResolver.GetAssetInformation(guid);
				return assetInformation != null ? assetInformation.Name : null;
			}
		}
	}
}
