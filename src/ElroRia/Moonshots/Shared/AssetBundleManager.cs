using UnityEngine;
using UnityEngine.Networking;

using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Asset Bundle Manager class
    /// </summary>
    public class AssetBundleManager
    {
        /// <summary>
        /// This is the name Unity gives the manifest asset inside the manifest bundle.
        /// </summary>
        public const string AssetBundleManifestName = "AssetBundleManifest";
        /// <summary>
        /// This file is read from the platform folder under StreamingAssets.
        /// </summary>
        public const string StreamingAssetsManifestName = "StreamingBundlesManifest.json";

        /// <summary>
        /// Constructor
        /// </summary>
        public AssetBundleManager() { }

        #region Properties

        /// <summary>
        /// Enum for Log Type
        /// </summary>
        public enum LogType
        {
            Info = 0,
            Warning,
            Error
        }

        /// <summary>
        /// Delay time to test bundle download completion
        /// </summary>
        public static float Delay { get; set; }

        /// <summary>
        /// AssetBundleManifest object
        /// </summary>
        public static AssetBundleManifestCache AssetBundleManifest { get; private set; }

        /// <summary>
        /// Preloaded bundles manifest
        /// </summary>
        static StreamingAssetsManifestCache StreamingAssetsManifest { get; set; }

        /// <summary>
        /// Url for downloading bundles
        /// </summary>
        public static string BaseDownloadingURL { get; set; }

        /// <summary>
        /// All asset names that require variants separated by space
        /// </summary>
        public static string[] ActiveVariants { get; set; }

        static string StreamingAssetsUrl { get; set; }

        /// <summary>
        /// Returns a list of asset bundles currently being downloaded
        /// </summary>
        /// <returns></returns>
        public static List<string> PendingDownloadAssetBundles()
        {
            List<string> pendingDownloadAssetBundles = new List<string>();

            foreach (var item in AssetBundlesPromises)
            {
                // Bundles already downloaded but waiting for dependencies are not counted as
                // downloading. PendingResolveAssetBundles lists those instead.
                if ((AssetBundlesPromises[item.Key].State != Statuses.Resolved) && !WaitingForDependencies.ContainsKey(item.Key))
                {
                    pendingDownloadAssetBundles.Add(item.Key);
                }
            }

            return pendingDownloadAssetBundles;
        }

        /// <summary>
        /// Returns a list of asset bundles currently waiting to be resolved
        /// Because of asset bundles depedencies, some bundles can't be resolved as soon as they are downloaded
        /// They will be resolved after all their dependencies are resolved
        /// </summary>
        /// <returns></returns>
        public static List<string> PendingResolveAssetBundles()
        {
            List<string> pendingResolveAssetBundles = new List<string>();

            foreach (var item in WaitingForDependencies)
            {
                pendingResolveAssetBundles.Add(item.Key);
            }

            return pendingResolveAssetBundles;
        }

        /// <summary>
        /// Gets the downloaded bundles count
        /// </summary>
        /// <returns>The downloaded bundles count.</returns>
        public static int GetDownloadedBundlesCount()
        {
            int count = 0;
            foreach (var item in AssetBundlesPromises)
            {
                if (item.Value.State == Statuses.Resolved)
                {
                    count++;
                }
            }

            // A bundle still waiting for its dependencies is already downloaded, so it counts here
            // too.
            return WaitingForDependencies.Count + count;
        }

        /// <summary>
        /// Gets the streaming assets path based on where we're running from.
        /// </summary>
        /// <returns>The streaming assets path.</returns>
        public static string GetStreamingAssetsPath()
        {
            if (Application.isEditor)
            {
                // In the editor the path is built from the process working directory, so this only
                // works when that directory is the project root.
                return "file://" + System.Environment.CurrentDirectory.Replace("\\", "/") + "/Assets/StreamingAssets/";
            }

            if (Application.isWebPlayer)
            {
                return System.IO.Path.GetDirectoryName(Application.absoluteURL).Replace("\\", "/") + "/StreamingAssets";
            }
            else if (Application.isMobilePlatform || Application.isConsolePlatform)
            {
                return Application.streamingAssetsPath;
            }
            else // For standalone player.
            {
                return "file://" + Application.streamingAssetsPath;
            }
        }

        static string GetStreamingAssetsUrl()
        {
            if (string.IsNullOrEmpty(StreamingAssetsUrl))
            {
                // The URL is built once and reused for every later call.
                StreamingAssetsUrl = GetStreamingAssetsPath() + "/" + Utility.GetPlatformName() + "/";
            }
            return StreamingAssetsUrl;
        }

        /// <summary>
        /// Sets the source asset bundle URL
        /// </summary>
        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            // The trailing '/' is needed because DownloadAssetBundle appends the bundle name
            // straight after this prefix.
            BaseDownloadingURL = absolutePath + "/" + Utility.GetPlatformName() + "/";
        }

        public static void SetDevelopmentAssetBundleServer()
        {
            TextAsset textAsset = Resources.Load<TextAsset>("AssetBundleServerURL");
            // The text is null when the resource is missing. Trim drops the trailing newline a
            // text file usually ends with.
            string serverUrl = textAsset ? textAsset.text.Trim() : null;

            if (string.IsNullOrEmpty(serverUrl))
            {
                Debug.LogError("Development Server URL could not be found.");
            }
            else
            {
                SetSourceAssetBundleURL(serverUrl);
            }
        }

        /// <summary>
        /// Retrieves an asset bundle that has the 'best' matching set of variants.
        ///
        /// Returns the name of the variant that was picked out of the 'options' array
        /// </summary>
        protected static string RemapVariantName(string assetBundleName)
        {
            if (AssetBundleManifest == null)
            {
                return assetBundleName;
            }

            string[] assetNamesWithVariant = AssetBundleManifest.AllBundlesWithVariant;

            // If the asset bundle doesn't have variant, simply return.
            if (assetNamesWithVariant.Length == 0)
            {
                return assetBundleName;
            }

            string assetNameNoVariant = AssetBundleManifest.GetAssetBundleNameNoHash(assetBundleName);

            // Lower index in ActiveVariants is better. Example: with ActiveVariants {"hd","sd"}
            // and bundles "ui.sd" and "ui.hd", "ui.hd" scores 0 and "ui.sd" scores 1, so "ui.hd"
            // wins.
            int bestFit = int.MaxValue;
            int bestFitIndex = -1;

            // Loop all the assetBundle variants to find the best fit variant assetBundle.
            for (int i = 0; i < assetNamesWithVariant.Length; i++)
            {
                string assetNameNoHash = AssetBundleManifest.GetAssetBundleNameNoHash(assetNamesWithVariant[i]);
                string[] assetNameNoHashArray = assetNameNoHash.Split(new char[] { '.' });
                // Only the part before the first '.' is compared, ignoring case, against the
                // requested name with its variant removed.
                if (string.Compare(assetNameNoHashArray[0], GetBundleNameWithoutVariant(assetNameNoVariant), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    continue;
                }

                // Every name in AllBundlesWithVariant must contain a '.', because index 1 is the
                // variant. ActiveVariants must not be null, or Array.IndexOf throws.
                int currentFit = Array.IndexOf(ActiveVariants, assetNameNoHashArray[1]);
                // If we didn't match any variant, set it with longest int, therefore has lowest priority.
                if (currentFit == -1)
                {
                    // A variant that is not active still beats the starting int.MaxValue. So the
                    // first base-name match is picked when no active variant matches.
                    currentFit = int.MaxValue - 1;
                }
                if (currentFit < bestFit)
                {
                    bestFit = currentFit;
                    bestFitIndex = i;
                }
            }

            // If we didn't match any active variant, warn about the chosen one.
            if (bestFit == int.MaxValue - 1)
            {
                Debug.LogWarning(string.Format("Ambigious asset bundle variant chosen because there was no matching active variant: {0}", assetNamesWithVariant[bestFitIndex]));
            }

            // Return best fit variant.
            if (bestFitIndex != -1)
            {
                return assetNamesWithVariant[bestFitIndex];
            }
            else
            {
                return assetBundleName;
            }
        }

        private static string GetBundleNameWithoutVariant(string assetBundleName)
        {
            // A name without '.' comes back whole.
            string[] nameNoVariant = assetBundleName.Split(new char[] { '.' });
            return nameNoVariant[0];
        }

        static string GetDownloadUrl(string bundleName)
        {
            // Bundles listed in the streaming manifest load from the local install. All others
            // come from the download server.
            if (StreamingAssetsManifest != null && StreamingAssetsManifest.Contains(bundleName))
            {
                return GetStreamingAssetsUrl();
            }
            return BaseDownloadingURL;
        }

        /// <summary>
        /// Unloads an asset bundle and decrements its reference count. If its reference count is 0, the bundle is dereferenced.
        /// </summary>
        /// <param name="assetBundleName"></param>
        public static void UnloadAssetBundle(string assetBundleName)
        {
            // The bundle's own reference is released first, then one reference on each dependency
            // recorded when it was loaded.
            if (AssetBundleManifest != null) assetBundleName = AssetBundleManifest.GetFullAssetBundleName(RemapVariantName(assetBundleName));
            UnloadAssetBundleInternal(assetBundleName);
            UnloadDependencies(assetBundleName);
        }

        /// <summary>
        /// Unloads any asset bundles that this bundle might have be dependent on.
        /// </summary>
        /// <param name="assetBundleName"></param>
        protected static void UnloadDependencies(string assetBundleName)
        {
            string[] dependencies;
            if (!AssetBundlesDependencies.TryGetValue(assetBundleName, out dependencies))
            {
                return;
            }

            // Loop dependencies.
            for (int i = 0; i < dependencies.Length; ++i)
            {
                string dependency = dependencies[i];
                UnloadAssetBundleInternal(dependency);
            }

            // Once this entry is gone, a later unload of the same name only releases the bundle
            // itself and not its dependencies again.
            AssetBundlesDependencies.Remove(assetBundleName);
        }

        /// <summary>
        /// Unloads an asset bundle and decrements its reference count, without care for bundle's dependencies.
        /// If its reference count is 0, the bundle is dereferenced.
        /// </summary>
        /// <param name="assetBundleName"></param>
        protected static void UnloadAssetBundleInternal(string assetBundleName)
        {
            if (AssetBundlesPromises.ContainsKey(assetBundleName))
            {
                // The decrement waits until the load resolves. A load that is rejected never
                // decrements.
                AssetBundlesPromises[assetBundleName].Then(bundle =>
                {
                    // Unload(false) frees the bundle data but keeps objects already loaded from
                    // it. Removing the promise means the next request downloads the bundle again.
                    if (--bundle.m_ReferencedCount == 0)
                    {
                        // We need to explicitly call .Unload to ensure the underlying bundle data is unloaded from memory.
                        bundle.m_AssetBundle.Unload(false);
                        // We should also remove the _allAssetsCacheFromBundle cache entry for this asset bundle, otherwise we'll
                        // leak the underlying asset bundle and leave a lot of the assets graph alive in memory.
                        _allAssetsCacheFromBundle.Remove(bundle.m_AssetBundle);

                        AssetBundlesPromises.Remove(assetBundleName);
                    }
                });
            }
        }

        /// <summary>
        /// Initializes default AssetBundleManifest object.
        /// </summary>
        public static IPromise Initialize()
        {
            // By default the manifest bundle is named after the platform.
            return Initialize(Utility.GetPlatformName());
        }

        /// <summary>
        /// Initializes AssetBundleManifest object using load Asset method.
        /// </summary>
        public static IPromise Initialize(string manifestAssetBundleName)
        {
	        // We need to preload SceneManager scene for some reason.
            // Withtout loading this scene, first time we call LoadSceneAsync we get an error: operation can't be started because another operation of the same type is already in progress.
	        SceneManagerUtils.Init();

            var onInitialized = new Promise();

            LoadStreamingAssetManifest().Then(streamingAssetsManifest =>
            {
                StreamingAssetsManifest = streamingAssetsManifest;

                // This releases a manifest bundle left by an earlier Initialize. LoadManifest then
                // overwrites its promise entry.
                UnloadAssetBundle(manifestAssetBundleName);

                LoadManifestAndResolve(manifestAssetBundleName, onInitialized);
            }, (ex) =>
            {
                // A missing streaming manifest is not fatal. StreamingAssetsManifest stays null,
                // so every bundle comes from BaseDownloadingURL. An earlier manifest bundle is
                // released here too.
                UnloadAssetBundle(manifestAssetBundleName);
                LoadManifestAndResolve(manifestAssetBundleName, onInitialized);
            });

            return onInitialized;
        }

        static void LoadManifestAndResolve(string manifestAssetBundleName, Promise onInitialized)
        {
            // The manifest bundle is always fetched from BaseDownloadingURL, even when a streaming
            // manifest was loaded.
            LoadManifest(manifestAssetBundleName, BaseDownloadingURL).Then(manifest =>
            {
                AssetBundleManifest = new AssetBundleManifestCache(manifest);
                onInitialized.Resolve();
            }, onInitialized.Reject);
        }

        /// <summary>
        /// Loads manifest.
        /// </summary>
        static IPromise<StreamingAssetsManifestCache> LoadStreamingAssetManifest()
        {
            var promise = new Promise<StreamingAssetsManifestCache>();
            StartCoroutineStatic(LoadStreamingAssetManifestCoroutine(promise));
            return promise;
        }

        static IEnumerator LoadStreamingAssetManifestCoroutine(Promise<StreamingAssetsManifestCache> toResolve)
        {
            // GetStreamingAssetsUrl already ends with '/'.
            var path = string.Format("{0}{1}", GetStreamingAssetsUrl(), StreamingAssetsManifestName);

            StreamingAssetsManifestCache manifest = null;

            string error = null;
            using (var download = new WWW(path))
            {
                yield return download;
                error = download.error;
                if (string.IsNullOrEmpty(error))
                {
                    manifest = JsonUtility.FromJson<StreamingAssetsManifestCache>(download.text);
                }
            }
            if (manifest != null)
            {
                toResolve.Resolve(manifest);
            }
            else
            {
                // error can be null here when the download succeeded but produced no manifest.
                toResolve.Reject(new AssetBundleException(error));
            }
        }

        /// <summary>
        /// Loads manifest.
        /// </summary>
        static IPromise<AssetBundleManifest> LoadManifest(string manifestAssetBundleName, string url)
        {
            var result = new Promise<AssetBundleManifest>();
            var request = new Promise<LoadedAssetBundle>();

            // The indexer is used, not Add, so re-initializing replaces an earlier entry instead
            // of throwing.
            AssetBundlesPromises[manifestAssetBundleName] = request;
            request.Then(loadedAssetBundle =>
            {
                var assetRequest = LoadAssetFromAssetBundle<AssetBundleManifest>(loadedAssetBundle.m_AssetBundle, AssetBundleManifestName);
                assetRequest.Then(manifest =>
                {
                    result.Resolve(manifest);
                }, result.Reject);
            }, result.Reject);

            // At this point AssetBundleManifest is still unset. The download runs without a hash
            // check, and CheckPendingAssetBundles treats the bundle as having no dependencies, so
            // it resolves in the first pass.
            StartCoroutineStatic(DownloadAssetBundle(manifestAssetBundleName, url));

            return result;
        }

        #endregion

        #region LoadAssets

        /// <summary>
        /// Async load all assets of an asset bundle
        /// </summary>
        public static IPromise<T[]> LoadAllAssetsAsync<T>(string assetBundleName) where T : UnityEngine.Object
        {
            Promise<T[]> resultPromise = null;

            // Check if the asset bundle name isn't null or empty.
            if (assetBundleName == null)
            {
                resultPromise = new Promise<T[]>();
                resultPromise.Reject(new AssetBundleException("Invalid empty AssetBundleName"));
                return resultPromise;
            }

            resultPromise = new Promise<T[]>();

            // remap the bundle name to it's unique variant in case it uses variants.
            assetBundleName = RemapVariantName(assetBundleName);

            LoadAssetBundle(assetBundleName).Then(loadedAssetBundle =>
            {
                var assetRequest = LoadAllAssetsFromAssetBundle<T>(loadedAssetBundle.m_AssetBundle);
                assetRequest.Then(resultPromise.Resolve, resultPromise.Reject);
            }, resultPromise.Reject);

            return resultPromise;
        }

        static readonly Dictionary<string, IPromise> AssetsDownloadCache = new Dictionary<string, IPromise>();

        /// <summary>
        /// Async method to load an asset in a bundle.
        /// </summary>
        public static IPromise<T> LoadAssetAsync<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
        {
            Promise<T> resultPromise = null;

            // Check if the asset bundle name isn't null or empty.
            if (string.IsNullOrEmpty(assetBundleName))
            {
                var error = string.Format("Invalid empty AssetBundleName for {0}", assetName);
                resultPromise = new Promise<T>();
                resultPromise.Reject(new AssetBundleException(error));
                return resultPromise;
            }

            // Check if the asset name isn't null or empty.
            if (string.IsNullOrEmpty(assetName))
            {
                var error = "Invalid empty AssetName";
                resultPromise = new Promise<T>();
                resultPromise.Reject(new AssetBundleException(error));
                return resultPromise;
            }

            // remap the bundle name to it's unique variant in case it uses variants.
            assetBundleName = RemapVariantName(assetBundleName);

            // The key joins the remapped bundle name and the asset name with no separator.
            var assetKey = assetBundleName + assetName;

            IPromise assetPromise;
            if (AssetsDownloadCache.TryGetValue(assetKey, out assetPromise))
            {
                // The cached promise keeps the type it was first requested with. Asking again with
                // another T gives a rejected promise and leaves the cached entry in place.
                var typedAssetPromise = assetPromise as IPromise<T>;
                if (typedAssetPromise == null)
                {
                    var cachedMismatchedRejectedPromise = new Promise<T>();
                    cachedMismatchedRejectedPromise.Reject(new AssetBundleException("Wrong asset type"));
                    return cachedMismatchedRejectedPromise;
                }
                return typedAssetPromise;
            }

            resultPromise = new Promise<T>();

            // The entry is added before the load starts, so concurrent requests for the same key
            // share one promise. Resolved entries are never removed from this cache, even after
            // their bundle is unloaded.
            AssetsDownloadCache.Add(assetKey, resultPromise);

            // Only this path adds a bundle reference. A cache hit above returns the stored promise
            // without calling LoadAssetBundle, so repeated requests for one asset add one
            // reference in total.
            LoadAssetBundle(assetBundleName).Then(loadedAssetBundle =>
            {
                var assetRequestPromise = LoadAssetFromAssetBundle<T>(loadedAssetBundle.m_AssetBundle, assetName);
                // Failures drop the cache entry before rejecting, so a later call retries instead
                // of getting the old rejection.
                assetRequestPromise.Then(resultPromise.Resolve, FailCallback(assetKey, resultPromise));
            }, FailCallback(assetKey, resultPromise));

            return resultPromise;
        }

        static Action<Exception> FailCallback<T>(string assetKey, Promise<T> resultPromise) where T :
            UnityEngine.Object
        {
            return (exception) =>
            {
                AssetsDownloadCache.Remove(assetKey);
                resultPromise.Reject(exception);
            };
        }

        #endregion

        #region LoadScenes

        /// <summary>
        /// Async method to load level and additive scene in a bundle.
        /// </summary>
        public static IPromise LoadSceneAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            Promise resultPromise = null;

            // Check if the asset bundle name isn't null or empty.
            if (assetBundleName == null)
            {
                resultPromise = new Promise();
                resultPromise.Reject(new AssetBundleException("Invalid empty AssetBundleName"));
                return resultPromise;
            }

            // Check if the level name isn't null or empty.
            if (levelName == null)
            {
                resultPromise = new Promise();
                resultPromise.Reject(new AssetBundleException("Invalid empty levelName"));
                return resultPromise;
            }

            resultPromise = new Promise();

            // remap the bundle name to it's unique variant in case it uses variants.
            assetBundleName = RemapVariantName(assetBundleName);

            LoadAssetBundle(assetBundleName).Then(loadedAssetBundle =>
            {
                // The scene is loaded by name only after its bundle has resolved, so Unity can
                // find it.
                StartCoroutineStatic(SceneManagerUtils.LoadSceneAsync(levelName, isAdditive, resultPromise));
            }, resultPromise.Reject);

            return resultPromise;
        }

        /// <summary>
        /// Sync method to load level and additive scene in a bundle.
        /// </summary>
        public static IPromise LoadScene(string assetBundleName, string levelName, bool isAdditive)
        {
            Promise resultPromise = null;

            // Check if the asset bundle name isn't null or empty.
            if (assetBundleName == null)
            {
                resultPromise = new Promise();
                resultPromise.Reject(new AssetBundleException("Invalid empty AssetBundleName"));
                return resultPromise;
            }

            // Check if the level name isn't null or empty.
            if (levelName == null)
            {
                resultPromise = new Promise();
                resultPromise.Reject(new AssetBundleException("Invalid empty levelName"));
                return resultPromise;
            }

            resultPromise = new Promise();

            // remap the bundle name to it's unique variant in case it uses variants.
            assetBundleName = RemapVariantName(assetBundleName);

            LoadAssetBundle(assetBundleName).Then(loadedAssetBundle =>
            {
                SceneManagerUtils.LoadScene(levelName, isAdditive, resultPromise);
            }, resultPromise.Reject);

            return resultPromise;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Get loaded AssetBundle, download it from remote server if not exist.
        /// </summary>
        /// <returns>
        /// The load asset bundle.
        /// </returns>
        /// <param name='assetBundleName'>
        /// Asset bundle name.
        /// </param>
        protected static IPromise<LoadedAssetBundle> LoadAssetBundle(string assetBundleName)
        {
            // No asset bundle was requested.
            var request = new Promise<LoadedAssetBundle>();

            if (AssetBundleManifest == null)
            {
                var error = "Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()";

                Debug.LogError(error);

                request.Reject(new AssetBundleException(error));

                return request;
            }

            assetBundleName = AssetBundleManifest.GetFullAssetBundleName(assetBundleName);

            Promise<LoadedAssetBundle> loadAssetBundlePromise;
            if (AssetBundlesPromises.TryGetValue(assetBundleName, out loadAssetBundlePromise) == true)
            {
                // This returns a chained promise. The reference count goes up once per call, and
                // only when the load resolves.
                return loadAssetBundlePromise.Then(bundle => { bundle.m_ReferencedCount++; });
            }

            // The promise is registered before the dependencies or the download start. Recursive
            // dependency loads and later callers then find it instead of starting a second
            // download.
            AssetBundlesPromises.Add(assetBundleName, request);

            // Dependencies are requested before this bundle's own download starts. Each one gains
            // a reference here, and UnloadDependencies releases it.
            LoadDependencies(assetBundleName);

            StartCoroutineStatic(DownloadAssetBundle(assetBundleName, GetDownloadUrl(assetBundleName)));

            return request;
        }

        /// <summary>
        /// Loading an asset from an asset bundle by assetname
        /// </summary>
        protected static IPromise<T> LoadAssetFromAssetBundle<T>(AssetBundle loadedAssetBundle, string assetName) where T :
            UnityEngine.Object
        {
            var promise = new Promise<T>();
            StartCoroutineStatic(LoadAssetFromAssetBundle(loadedAssetBundle, assetName, promise));
            return promise;
        }

        protected static IPromise<T[]> LoadAllAssetsFromAssetBundle<T>(AssetBundle loadedAssetBundle) where T : UnityEngine.Object
        {
            var promise = new Promise<T[]>();
            StartCoroutineStatic(LoadAllAssetsFromAssetBundle(loadedAssetBundle, promise));
            return promise;
        }

        /// <summary>
        /// Loads the dependencies.
        /// </summary>
        /// <param name='assetBundleName'>
        /// Asset bundle name.
        /// </param>
        protected static void LoadDependencies(string assetBundleName)
        {
            if (AssetBundleManifest == null)
            {
                var error = "Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()";
                Debug.LogError(error);
                return;
            }

            // Get dependecies from the AssetBundleManifest object..
            var dependencies = AssetBundleManifest.GetAllDependencies(assetBundleName);
            for (int i = 0, l = dependencies.Length; i < l; i++)
            {
                // The names are remapped so they match the keys used in AssetBundlesPromises.
                // CheckPendingAssetBundles remaps them the same way.
                dependencies[i] = RemapVariantName(dependencies[i]);
            }

            // The indexer overwrites any earlier list stored for this name.
            AssetBundlesDependencies[assetBundleName] = dependencies;

            // Load all the dependent assetBundles.
            for (var i = 0; i < dependencies.Length; i++)
            {
                LoadAssetBundle(dependencies[i]);
            }
        }

        protected static Coroutine StartCoroutineStatic(IEnumerator routine)
        {
            // Every coroutine here runs on the UpdatesSystem object returned by Systems.Get, so it
            // stops if that object is disabled or destroyed.
            return Systems.Get<UpdatesSystem>().StartCoroutine(routine);
        }

        /// <summary>
        /// Downloads the asset bundle.
        /// </summary>
        protected static IEnumerator DownloadAssetBundle(string assetBundleName, string url)
        {
            if (Delay > 0f) yield return new WaitForSeconds(Delay);
            var startTime = Time.realtimeSinceStartup;
            url = string.Format("{0}{1}", url, assetBundleName);

            AssetBundle loadedBundle = null;
            string error = null;

	        // jar: URLs are read straight from the file, with no web request and no hash.
	        if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase))
	        {
		        loadedBundle = AssetBundle.LoadFromFile(url);
		        if (loadedBundle == null)
		        {
			        error = string.Format("{0} is not a valid asset bundle. from {1}", assetBundleName, url);
		        }
	        }
	        else
	        {
		        // With the manifest, the bundle hash lets Unity use its bundle cache keyed by
		        // version. A CRC of 0 skips the CRC check.
		        var download = AssetBundleManifest == null ? UnityWebRequest.GetAssetBundle(url) : UnityWebRequest.GetAssetBundle(url, AssetBundleManifest.GetAssetBundleHash(assetBundleName), 0);
		        yield return download.Send();

		        if (download.error != null)
		        {
			        error = string.Format("Failed downloading bundle {0} from {1}: {2}", assetBundleName, url, download.error);
		        }
		        else if (download.isDone)
		        {
		            loadedBundle = DownloadHandlerAssetBundle.GetContent(download);
                    if (loadedBundle == null)
			        {
                        error = string.Format("{0} is not a valid asset bundle. from {1}", assetBundleName, url);
		            }
		        }

		        download.Dispose();
	        }

            if (error != null)
            {
                EventsManager.SendEvent(new AssetBundleDownloadErrorEvent().Set(error, assetBundleName));

                // The promise is removed before Reject, so a handler that requests the bundle
                // again starts a new download.
                var loadPromise = AssetBundlesPromises[assetBundleName];
                AssetBundlesPromises.Remove(assetBundleName);
                loadPromise.Reject(new AssetBundleException(error));
            }

            if (loadedBundle != null)
            {
                OnBundleDownloaded(assetBundleName, loadedBundle);
            }

            // This runs after every download, whether it failed or not. Any finished bundle may be
            // the last dependency another bundle waits for, and a failure must reach the bundles
            // that depend on it.
            CheckPendingAssetBundles();
        }

        static readonly Dictionary<string, string[]> AssetBundlesDependencies = new Dictionary<string, string[]>();
        static readonly Dictionary<string, LoadedAssetBundle> WaitingForDependencies = new Dictionary<string, LoadedAssetBundle>();
        static readonly Dictionary<string, Promise<LoadedAssetBundle>> AssetBundlesPromises = new Dictionary<string, Promise<LoadedAssetBundle>>();

        // Used as a cache of all the assets loaded from an assetbundle. This needs to b)e removed as part f the
        // unloading, otherwise we can't fully cleanup the asset bundles memory
        static Dictionary<AssetBundle, Object[]> _allAssetsCacheFromBundle = new Dictionary<AssetBundle, Object[]>();

        /// <summary>
        /// This is the second step in the loading process of a bundle. This method receives a bundle after it has been downloaded and places it to the list of bundles waiting
        /// to be resolved which will be check in CheckPendingAssetBundles()
        /// </summary>
        protected static void OnBundleDownloaded(string assetBundleName, AssetBundle bundle)
        {
            LoadedAssetBundle bundleObject = null;

            EventsManager.SendEvent(new AssetBundleLoadedEvent().Set(assetBundleName));

            bundleObject = new LoadedAssetBundle(bundle);
            // Add throws if the same name is already waiting.
            WaitingForDependencies.Add(assetBundleName, bundleObject);
        }

        static void CheckPendingAssetBundles()
        {
            // make a copy so we don't get modified collection exceptions
            var waitingBundleNames = WaitingForDependencies.Keys.ToArray();
            var bundlesLoaded = new List<string>(waitingBundleNames.Length);
            for (var i = 0; i < waitingBundleNames.Length; i++)
            {
                var assetBundleName = waitingBundleNames[i];


                int dependCount = 0;
                // With no manifest there are no dependencies, so the bundle resolves as soon as it
                // is checked.
                string[] deps = new string[0];
                if (AssetBundleManifest != null)
                {
                    deps = AssetBundleManifest.GetAllDependencies(assetBundleName);
                    for (var j = 0; j < deps.Length; j++)
                    {
                        var remapName = RemapVariantName(deps[j]);
                        // A dependency still waiting counts as met, so a bundle and the
                        // dependencies downloaded with it resolve together in the same pass. A
                        // dependency that is neither waiting nor in AssetBundlesPromises has
                        // failed, as a failed download removes its promise before rejecting it.
                        if (WaitingForDependencies.ContainsKey(remapName))
                        {
                            //This dependency has already been loaded, is pending resolution,
                            //and we should be checking it in the next iterations
                            dependCount++;
                        }
                        else if (AssetBundlesPromises.ContainsKey(remapName) && AssetBundlesPromises[remapName].State == Statuses.Resolved)
                        {
                            // This dependency has been already loaded and initialized.
                            dependCount++;
                        }
                        else if (!AssetBundlesPromises.ContainsKey(remapName) || AssetBundlesPromises[remapName].State == Statuses.Rejected)
                        {
                            // Only a still-pending bundle is rejected. It is taken out of both
                            // dictionaries before Reject, so its handlers can request it again
                            // and start a fresh download. A failed dependency is never
                            // counted, so this bundle cannot also reach bundlesLoaded in this
                            // pass, and its other dependencies are not looked at.
                            var promise = AssetBundlesPromises[assetBundleName];
                            // we are still waiting for it to initialize...at least it hasn;t rejected yet
                            if (promise.State == Statuses.Pending)
                            {
                                var errorMessage = string.Format("{0} Failed to load dependency {1}", assetBundleName, remapName);
                                AssetBundlesPromises.Remove(assetBundleName);
                                WaitingForDependencies.Remove(assetBundleName);

                                promise.Reject(new AssetBundleException(errorMessage));
                            }
                            break;
                        }
                    }
                }

                // A bundle with no dependencies resolves in the pass right after its download.
                if (dependCount == deps.Length)
                {
                    // all of the dependencies for this assetBundle have been loaded
                    bundlesLoaded.Add(assetBundleName);
                }
            }
            // resolve all the dependencies
            for (var i = 0; i < bundlesLoaded.Count; i++)
            {
                var bundleName = bundlesLoaded[i];
                var bundle = WaitingForDependencies[bundleName];
                WaitingForDependencies.Remove(bundleName);
                // Resolve runs the waiting callbacks, which may start more loads at once. That is
                // why the keys were copied before the loop.
                AssetBundlesPromises[bundleName].Resolve(bundle);
            }
        }

        /// <summary>
        /// Loads the asset coroutine
        /// </summary>
        protected static IEnumerator LoadAssetFromAssetBundle<T>(AssetBundle loadedAssetBundle, string assetName, Promise<T> resultPromise) where T : UnityEngine.Object
        {
            if (loadedAssetBundle == null)
            {
                resultPromise.Reject(new AssetBundleException("Invalid asset bundle"));
                yield break;
            }

            var request = loadedAssetBundle.LoadAssetAsync<T>(assetName);
            yield return request;

            var result = request.asset as T;

            // Some assets, such as AnimationClip as sub-asset, are not included in the main asset list.
            // Therefore when querying for a sub-asset by name using LoadAsset, it should be enumerated the re-query.
            if (result == null)
            {
                // cache all the assets from the bundle
                Object[] allAssetsFromBundle;
                if (_allAssetsCacheFromBundle.TryGetValue(loadedAssetBundle, out allAssetsFromBundle) == false)
                {
                    // On the first miss in a bundle, every asset in it is loaded at once,
                    // synchronously. The array is cached per bundle until
                    // UnloadAssetBundleInternal removes it.
                    allAssetsFromBundle = loadedAssetBundle.LoadAllAssets();
                    _allAssetsCacheFromBundle[loadedAssetBundle] = allAssetsFromBundle;
                }
                for (int i = 0; i < allAssetsFromBundle.Length; ++i)
                {
                    var tempObject = allAssetsFromBundle[i];
                    // Names are compared ignoring case, and the first match wins. If that object
                    // is not a T, the result stays null and the request is rejected.
                    if (string.Equals(tempObject.name, assetName, StringComparison.OrdinalIgnoreCase))
                    {
                        result = tempObject as T;
                        break;
                    }
                }
            }

            if (result != null)
            {
                resultPromise.Resolve(result);
            }
            else
            {
                resultPromise.Reject(new AssetBundleException(string.Format("Asset {0} NOT found on AssetBundle", assetName)));
            }
        }

        /// <summary>
        /// Loads all assets from an asset bundle
        /// </summary>
        protected static IEnumerator LoadAllAssetsFromAssetBundle<T>(AssetBundle loadedAssetBundle, Promise<T[]> resultPromise) where T : UnityEngine.Object
        {
            if (loadedAssetBundle == null)
            {
                resultPromise.Reject(new AssetBundleException("Invalid asset bundle"));
                yield break;
            }

            var request = loadedAssetBundle.LoadAllAssetsAsync<T>();
            yield return request;

            if (request.allAssets != null)
            {
                resultPromise.Resolve(Array.ConvertAll(request.allAssets, asset => asset as T));
            }
            else
            {
                resultPromise.Reject(new AssetBundleException(string.Format("Assets {0} NOT found on AssetBundle", typeof(T))));
            }
        }

        #endregion
    }
}
