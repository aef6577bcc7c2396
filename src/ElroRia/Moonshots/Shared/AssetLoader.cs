/*
 * Pools assets per id and loads missing ones through AssetBundlesSystem. GetAsset takes the oldest
 * pooled instance for a name. If there is none, it asks the system to load the asset from the
 * bundle the routes name. ReturnAsset puts instances back under their Id, so a pool hit needs Id
 * to equal the name passed to GetAsset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElroRia.Moonshots.Shared
{
	public class AssetLoader<T> where T : Object, IHasStringId
	{
		protected AssetBundlesSystem assetsBundlesSystem;
		protected IProvideBundleName assetBundleNameRoutes;
		protected Dictionary<string, List<T>> _pool = new Dictionary<string, List<T>>();

		public AssetLoader(IProvideBundleName assetBundleNameRoutes)
		{
			this.assetBundleNameRoutes = assetBundleNameRoutes;
			// Fetched in the constructor, so the system must already be registered with Systems.
			assetsBundlesSystem = Systems.Get<AssetBundlesSystem>();
		}
		
		public IPromise<T> GetAsset(string assetName)
		{
			T pooledAsset = GetFromPool(assetName);
			if (pooledAsset == null)
			{
				return LoadAsset(assetName);
			}

			Promise<T> assetReady = new Promise<T>();
			assetReady.Resolve(pooledAsset);
			return assetReady;
		}

		public virtual void ReturnAsset(T asset)
		{
			AddToPool(asset);
		}
		
		protected void AddToPool(T asset)
		{
			List<T> assetsByName;
			_pool.TryGetValue(asset.Id, out assetsByName);
			if (assetsByName == null)
			{
				assetsByName = new List<T>();
				_pool.Add(asset.Id, assetsByName);
			}

			// The same instance returned twice is stored once, and the repeat is logged.
			if (!assetsByName.Contains(asset))
			{
				assetsByName.Add(asset);
			}
			else
			{
				UnityEngine.Debug.LogWarning("Trying to pool an asset that was already pooled, this should not probably not happen!  Did you dispose the same widget twice? " + asset.Id);
			}
		}

		protected T GetFromPool(string assetName)
		{
			List<T> assetsByName = null;
			if (assetName != null)
			{
				_pool.TryGetValue(assetName, out assetsByName);
			}

			if (assetsByName == null || assetsByName.Count == 0)
			{
				return null;
			}

			// Takes from the front while AddToPool appends, so the oldest returned instance goes
			// out first.
			T result = assetsByName[0];
			// A destroyed head entry compares equal to null. It is dropped too, null is returned and
			// GetAsset loads a fresh asset.
			assetsByName.RemoveAt(0);

			return result;
		}

		protected virtual IPromise<T> LoadAsset(string assetName)
		{
			// With AssetBundleNameRoutes, a name that has no route passes a null bundle name on to
			// the system.
			return assetsBundlesSystem.LoadAssetAsync<T>(assetBundleNameRoutes.GetAssetBundleName(assetName), assetName);
		}
	}
}
