/*
 * ScriptableObject that maps asset names to bundle names from a serialized list. On the first
 * lookup the list becomes a dictionary that ignores case, and GetAssetBundleName answers through
 * it. AssetBundlesSystem loads one of these for sprites, and AssetLoader accepts it as an
 * IProvideBundleName.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
	public class AssetBundleNameRoutes : ScriptableObject, IPrepareAssetCallbackReceiver, IProvideBundleName
	{
		[Serializable]
		public class StartsWithRoute
		{
			public string assetName;
			public string assetBundleName;
		}
		
		[SerializeField]
		[Tooltip("Search all the objects in the hierarchy of the search path")]
		private bool _deepSearch;
		
		[Type(typeof(UnityEngine.Object))]
		[ContextMenuItem("FindAssetsAndBundles", "FindAssetsAndBundles")]
		public string assetType = string.Empty;
		
		public List<StartsWithRoute> startWithRoutes = new List<StartsWithRoute>();

		private Dictionary<string, StartsWithRoute> _startWithRoutesDictionary;
		public Dictionary<string, StartsWithRoute> StartWithRoutesDictionary
		{
			get
			{
				// Built once, so edits to startWithRoutes after the first access are not seen. A
				// duplicate assetName (equal when case is ignored) or a null one makes Add throw.
				if (_startWithRoutesDictionary == null)
				{
					_startWithRoutesDictionary = new Dictionary<string, StartsWithRoute>(startWithRoutes.Count, StringComparer.OrdinalIgnoreCase);
					for (int i = 0; i < startWithRoutes.Count; i++)
					{
						_startWithRoutesDictionary.Add(startWithRoutes[i].assetName, startWithRoutes[i]);
					}
				}
				return _startWithRoutesDictionary;
			}
		}

		public string GetAssetBundleName(string assetName)
		{
			StartsWithRoute result;
			// The lookup is an exact match that ignores case, not a prefix match: "Hero" finds a
			// route listed as "hero", but "Hero_01" does not. Null or unknown names give null.
			if (assetName != null && StartWithRoutesDictionary.TryGetValue(assetName, out result))
			{
				return result.assetBundleName;
			}
			return null;
		}
		
		public bool OnPrepareAsset()
		{
			return true;
		}
	}
}
