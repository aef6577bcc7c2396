/*
 * Loads and serves Unity asset bundles through AssetBundleManager. AwakeSystem and PostAwakeSystem
 * prepare state. Initialize then picks the download source, loads the manifest and checks the
 * remote version, then loads the asset database reference, the variants and the sprite routes, in
 * that order. Until that chain resolves OnInitialized, every public load call returns a promise
 * that waits for it and then calls itself again. Sprites are found through the sprite routes,
 * prefabs through the asset database reference, and GUIDs resolve to names and bundles through the
 * database.
 */
using System;
using System.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace ElroRia.Moonshots.Shared
{
	public class AssetBundlesSystem : MonoBehaviour, ISystem, IAssetReferenceResolver
	{
		/// <summary>
		/// Key in the save system for the last bundle version seen.
		/// </summary>
		protected const string BUNDLES_VERSION_SAVE_KEY = "BUNDLES_VERSION_SAVE_KEY";
		
		[SerializeField]
		protected AssetBundlesConfig config;
		[SerializeField]
		protected AssetBundlesVariants variants;

		[SerializeField]
		[Range(0, 8)]
		[Tooltip("Only on Editor")]
		protected float SimulateDelay;
		[SerializeField]
		[Tooltip("This is the bundle where are all the essential scriptable objects we need")]
		protected string EssentialFilesBundle = "__essentialfiles__/assetbundles";
		[SerializeField]
		protected string AssetDatabaseReferenceName = "AssetDatabaseReference";
		[SerializeField]
		protected AssetReference VariantsConfigReference;
		
		[SerializeField]
		protected AssetReference AssetBundleNameRoutesSpriteReference;
		protected AssetBundleNameRoutes SpriteRoutes;
		
		/// <summary>
		/// Resolved only after the full init chain succeeds and never rejected here. After a
		/// failure it stays pending, so a later Initialize call runs the chain again and deferred
		/// loads keep waiting.
		/// </summary>
		protected readonly Promise OnInitialized = new Promise();
		private ISave _saveSystem;
		/// <summary>
		/// 1209600 seconds is 14 days (14 × 86400).
		/// </summary>
		[SerializeField]
		[Tooltip("Default Expiration Delay for cache in seconds")]
		protected int CacheExpirationDelay = 1209600;
		/// <summary>
		/// Holds the saved version after PostAwakeSystem; LoadVersionCoroutine compares the
		/// downloaded version against it.
		/// </summary>
		private string _lastAssetBundlesVersion = string.Empty;
		public AssetBundlesSystem(){}

		public AssetDatabaseReference AssetDatabaseReference { get; protected set; }
		public string BundlesVersion { get; protected set; }

		public virtual void AwakeSystem()
		{
			// Registers this instance as the resolver for asset references.
			AssetReferenceResolver.SetResolver(this);
			_saveSystem = Systems.Get<ISave>();
			Caching.expirationDelay = CacheExpirationDelay;
		}
		
		public virtual void PostAwakeSystem()
		{
			// Needs _saveSystem from AwakeSystem, so the two must run in that order.
			_saveSystem.Load(BUNDLES_VERSION_SAVE_KEY, ref _lastAssetBundlesVersion);
			BundlesVersion = _lastAssetBundlesVersion;
		}

		public IPromise Initialize()
		{
			Promise result = new Promise();
			// Once initialized, a repeat call resolves at once without touching the manager.
			if (OnInitialized.State == Statuses.Pending)
			{
				AssetBundleManager.Delay = SimulateDelay;
				// Source order: streaming assets first, then the local development server, then
				// the configured remote URL.
				if (config.UseStreamingAssetsOnly)
				{
					AssetBundleManager.SetSourceAssetBundleURL(AssetBundleManager.GetStreamingAssetsPath());
				}
				else if (config.UsingLocalServer) AssetBundleManager.SetDevelopmentAssetBundleServer();
				else
				{
					AssetBundleManager.SetSourceAssetBundleURL(config.AssetBundlesServerUrl);
				}
				EventsManager.SendEvent(new AddDebugToolsLabel("Application/Info/AssetBundles Server", AssetBundleManager.BaseDownloadingURL));

				// Each step starts after the previous one resolves. A failure anywhere goes to the
				// reject handler, which fails only this call's promise and leaves OnInitialized
				// pending.
				AssetBundleManager.Initialize(GetManifestName()).Then(LoadVersion).Then(OnAssetBundleManagerInitialized).Then( () =>
				{
					OnInitialized.Resolve();
					result.Resolve();
				}, (exception) =>
				{
					result.Reject(exception);
				});
			}
			else
			{
				result.Resolve();
			}

			return result;
		}

		protected virtual IPromise LoadVersion()
		{
			Promise resultPromise = new Promise();
			StartCoroutine(LoadVersionCoroutine(resultPromise));
			return resultPromise;
		}

		protected virtual IEnumerator LoadVersionCoroutine(Promise resultPromise)
		{
			string currentVersion = _lastAssetBundlesVersion;
			// The version file sits at the root of the download URL set in Initialize; for
			// example, a base ending in "Android/" gives "Android/version.json".
			string url = string.Format("{0}version.json", AssetBundleManager.BaseDownloadingURL);
			using (WWW download = new WWW(url))
			{
				yield return download;
				if (string.IsNullOrEmpty(download.error))
				{
					currentVersion = download.text;
					// Any difference wipes the cache so bundles of the old version are not reused;
					// for example, a saved "3" against a downloaded "4".
					if (string.CompareOrdinal(currentVersion, _lastAssetBundlesVersion) != 0)
					{
						Caching.expirationDelay = 0;
						CleanCache();
					}
				}
			}
			// Runs even when the download failed. In that case the saved version is kept, as the
			// cached bundles are still of that version.
			_saveSystem.Save(BUNDLES_VERSION_SAVE_KEY, currentVersion);
			BundlesVersion = currentVersion;
			resultPromise.Resolve();
		}
		
		protected virtual IPromise OnAssetBundleManagerInitialized()
		{
			// Order matters: the database reference loads first, then the variants, so
			// ActiveVariants is set before the sprite routes bundle is requested.
			return LoadAssetDatabaseReference().Then(LoadVariants).Then(LoadAssetBundleNameRoutes);
		}
		protected virtual IPromise LoadAssetDatabaseReference()
		{
			return AssetBundleManager.LoadAssetAsync<AssetDatabaseReference>(EssentialFilesBundle, AssetDatabaseReferenceName).Then((database) =>
			{
				AssetDatabaseReference = database;
				// Init runs before anything can query the database.
				AssetDatabaseReference.Init();
				EventsManager.SendEvent(new AddDebugToolsLabel("Application/Info/AssetBundles Version", AssetDatabaseReference.Version));
			});
		}
		
		protected virtual IPromise LoadVariants()
		{
			// A serialized variants asset wins; the one referenced by bundle is loaded only when
			// none is assigned.
			if (this.variants != null)
			{
				UpdateActiveVariants();
				return Promise.Resolved();
			}

			return AssetBundleManager.LoadAssetAsync<AssetBundlesVariants>(VariantsConfigReference.AssetBundleName, VariantsConfigReference.AssetName).Then((assetBundlesVariants) =>
			{
				variants = assetBundlesVariants;
				UpdateActiveVariants();
			});
		}

		protected virtual void UpdateActiveVariants()
		{
			// Passes a new lowercase array, so later edits to the variants asset reach the manager
			// only when this runs again.
			AssetBundleManager.ActiveVariants = variants.GetActiveVariantArray();
		}
		
		protected virtual IPromise LoadAssetBundleNameRoutes()
		{
			return AssetBundleManager.LoadAssetAsync<AssetBundleNameRoutes>(AssetBundleNameRoutesSpriteReference.AssetBundleName, AssetBundleNameRoutesSpriteReference.AssetName).Then((routes) =>
			{
				SpriteRoutes = routes;
			});
		}
		
		protected virtual string GetManifestName()
		{
			return Utility.GetPlatformName();
		}

		public void CleanCache()
		{
			// Leaves Caching.expirationDelay at 1 second after the call, replacing
			// CacheExpirationDelay or the 0 set in LoadVersionCoroutine.
			Caching.expirationDelay = 1;
			Caching.CleanCache();
		}

		#region AssetBundlesEssentialFiles
		/// <summary>
		/// False until the sprite routes have loaded.
		/// </summary>
		public bool SpriteExists(string assetId)
		{
			return SpriteRoutes != null && !string.IsNullOrEmpty(SpriteRoutes.GetAssetBundleName(assetId));
		}

		/// <summary>
		/// An unknown id gives a rejected promise, not an exception. Calls made during
		/// initialization wait for it, as the load methods below do.
		/// </summary>
		public IPromise<Sprite> GetSprite(string assetId)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return GetSprite(assetId);
				});
			}

			// Past the pending check the chain has resolved, so SpriteRoutes was set by its last
			// step.
			string assetBundleName = SpriteRoutes.GetAssetBundleName(assetId);
			if (string.IsNullOrEmpty(assetBundleName))
			{
				Promise<Sprite> invalidAsset = new Promise<Sprite>();
				invalidAsset.Reject(new AssetBundleException(string.Format("Invalid Asset:{0}", assetId)));
				return invalidAsset;
			}
			
			return LoadAssetAsync<Sprite>(assetBundleName, assetId);
		}

		public IPromise<GameObject> GetPrefab(string assetId)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return GetPrefab(assetId);
				});
			}

			// Prefab bundle names come from the asset database reference, not from the sprite
			// routes.
			return LoadAssetAsync<GameObject>(AssetDatabaseReference.GetAssetBundleName(assetId), assetId);
		}

		public AssetInformation GetAssetInformation(string guid)
		{
			// Null while the database reference is not loaded.
			return AssetDatabaseReference != null ? AssetDatabaseReference.GetAssetInformation(guid) : null;
		}
	
		/// <summary>
		/// The scene overloads follow the same wait-then-retry pattern as the asset loads; the
		/// AssetReference forms pass on its bundle and asset names.
		/// </summary>
		public virtual IPromise LoadSceneAsync(AssetReference assetReference, bool isAdditive)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadSceneAsync(assetReference, isAdditive);
				});
			}

			return AssetBundleManager.LoadSceneAsync (assetReference.AssetBundleName, assetReference.AssetName, isAdditive);
		}

		public virtual IPromise LoadSceneAsync(string sceneBundleName, string sceneName, bool isAdditive)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadSceneAsync(sceneBundleName, sceneName, isAdditive);
				});
			}

			return AssetBundleManager.LoadSceneAsync (sceneBundleName, sceneName, isAdditive);
		}

		public virtual IPromise LoadScene(AssetReference assetReference, bool isAdditive)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadScene(assetReference, isAdditive);
				});
			}
			return AssetBundleManager.LoadScene(assetReference.AssetBundleName, assetReference.AssetName, isAdditive);
		}

		public virtual IPromise LoadScene(string sceneBundleName, string sceneName, bool isAdditive)
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadScene(sceneBundleName, sceneName, isAdditive);
				});
			}
			return AssetBundleManager.LoadScene(sceneBundleName, sceneName, isAdditive);
		}

		public IPromise<T> LoadAssetAsync<T>(AssetReference assetReference) where T : UnityEngine.Object
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadAssetAsync<T>(assetReference);
				});
			}
			
			return LoadAssetAsync<T>(assetReference.AssetBundleName, assetReference.AssetName);
		}

		/// <summary>
		/// Every public single-asset load in this class ends in this call.
		/// </summary>
		public IPromise<T> LoadAssetAsync<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadAssetAsync<T>( assetBundleName, assetName);
				});
			}
			
			return AssetBundleManager.LoadAssetAsync<T>( assetBundleName, assetName);
		}

		public IPromise<T[]> LoadAllAssetsAsync<T>(string assetBundleName) where T : UnityEngine.Object
		{
			if (OnInitialized.State == Statuses.Pending)
			{
				return OnInitialized.Then(() =>
				{
					return LoadAllAssetsAsync<T>(assetBundleName);
				});
			}
			return AssetBundleManager.LoadAllAssetsAsync<T>(assetBundleName);
		}

		public string GetAssetName(string guid)
		{
			AssetInformation assetInformation = GetAssetInformation(guid);
			if (assetInformation != null)
			{
				return assetInformation.Name;
			}
			
			Debug.LogError(string.Format("Asset GUID not found {0}", guid));
			// Logs the error and returns the "<missing>" marker instead of null, both for unknown
			// GUIDs and before the database reference has loaded.
			return "<missing>";

		}

		public string GetAssetBundleName(string guid)
		{
			AssetInformation assetInformation = GetAssetInformation(guid);
			if (assetInformation != null)
			{
				return assetInformation.AssetBundle;
			}
			
			Debug.LogError(string.Format("Asset GUID not found {0}", guid));
			// Same "<missing>" fallback as GetAssetName.
			return "<missing>";
		}

		#endregion
	}
}
