/*
 * Checks what AssetBundlesSystem does at start-up: reading the version and asset database, picking
 * the active variant, taking the download URL from config or a server URL file, loading bundles
 * shipped in streaming assets, and retrying after a failed manifest. Two tests call bed.Start
 * again on the same bed to act as a later run. Several pass a callback that edits the bundles
 * object and the config before start.
 */
using System;
using System.IO;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	public class AssetBundleStartupTests
	{
		/// <summary>
		/// Reaches the manager's loaded manifest bundle, taking no reference of its own.
		/// </summary>
		class ManifestBundle : AssetBundleManager
		{
			/// <summary>
			/// LoadAssetBundle takes a reference and UnloadAssetBundle drops it again; loaded is
			/// read at once, so it stays null unless the manifest bundle was already loaded and
			/// Then has run.
			/// </summary>
			public static AssetBundle Loaded()
			{
				AssetBundle loaded = null;
				LoadAssetBundle(Utility.GetPlatformName()).Then(bundle => { loaded = bundle.m_AssetBundle; });
				UnloadAssetBundle(Utility.GetPlatformName());
				return loaded;
			}
		}

		[Fact]
		public void StartUpLoadsTheEssentialFilesAndCleansTheCacheOnlyWhenTheVersionChanges()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				Assert.Equal("1.0.0", system.BundlesVersion);
				Assert.Equal(1, Caching.expirationDelay);
				Assert.Equal("db-1", system.AssetDatabaseReference.Version);
				Assert.Equal(new[] { "hd" }, AssetBundleManager.ActiveVariants);
				Assert.True(system.SpriteExists("coin"));
				Assert.Equal("file://" + bed.Root + "/" + Utility.GetPlatformName() + "/", AssetBundleManager.BaseDownloadingURL);
				// Saving stores what the first run read, so the second Start sees the same version
				// and expirationDelay becomes 1209600 rather than 1.
				bed.Save.SaveToPersistentLocation();
				AssetBundle manifestBundle = ManifestBundle.Loaded();
				Assert.NotNull(manifestBundle);

				system = bed.Start();
				Assert.Equal("1.0.0", system.BundlesVersion);
				Assert.Null(AssetBundleTestBed.Settle(system.Initialize()));
				Assert.True(manifestBundle == null, "the first run's manifest bundle is released");
				Assert.Equal(1209600, Caching.expirationDelay);
				// Clearing the save lets later tests start as a first run.
				bed.Save.Clear();
			}
		}

		[Theory]
		[InlineData(null, "hd")]
		[InlineData("SD", "sd")]
		public void ASerializedVariantsAssetComesBeforeTheBundledOneAndPicksTheVariant(string serializedVariant, string expected)
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.Start((bundles, config) =>
				{
					// Without a serialized asset the bundled variants asset gives hd; a serialized
					// SD takes precedence and becomes sd.
					if (serializedVariant == null) return;
					AssetBundlesVariants variants = ScriptableObject.CreateInstance<AssetBundlesVariants>();
					variants.AddNewActiveVariant(serializedVariant);
					AssetBundleTestBed.SetField(bundles, "variants", variants);
				});
				Assert.Null(AssetBundleTestBed.Settle(system.Initialize()));
				Assert.Equal(new[] { expected }, AssetBundleManager.ActiveVariants);
				Assert.Equal(expected, AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("sprites/icons", "variant")).text);
			}
		}

		[Fact]
		public void BundlesListedInTheStreamingManifestLoadFromStreamingAssets()
		{
			string streamingFolder = Path.Combine(Application.streamingAssetsPath, Utility.GetPlatformName());
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			using (AssetBundleTestBed streaming = new AssetBundleTestBed(Application.streamingAssetsPath))
			{
				// The server copy of streamed/only has no file, so the load succeeds only because
				// the streaming manifest lists the bundle and the second bed holds it under
				// streaming assets.
				bed.AddBundle("streamed/only", null, null);
				streaming.WriteBundle("streamed/only", AssetBundleTestBed.Asset("Streamed", typeof(TextAsset), new { text = "local" }));
				File.WriteAllText(Path.Combine(streamingFolder, AssetBundleManager.StreamingAssetsManifestName), "{\"AssetBundles\":[\"streamed/only\"]}");
				AssetBundlesSystem system = bed.StartAndInitialize();
				Assert.Equal("local", AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("streamed/only", "Streamed")).text);
			}
		}

		[Theory]
		[InlineData(false, false)]
		[InlineData(true, true)]
		[InlineData(false, true)]
		public void TheServerUrlComesFromTheConfig(bool useStreamingAssetsOnly, bool usingLocalServer)
		{
			string serverUrlFile = Path.Combine(AppContext.BaseDirectory, "Resources", "AssetBundleServerURL.txt");
			using (AssetBundleTestBed bed = new AssetBundleTestBed(useStreamingAssetsOnly ? Application.streamingAssetsPath : null))
			{
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(serverUrlFile));
					// One of the file and the config holds bed.Url and the other a dead URL: with
					// UsingLocalServer the file wins, otherwise the config does, as the asserted
					// base URL shows in all three rows.
					File.WriteAllText(serverUrlFile, usingLocalServer ? bed.Url + "\n" : "file:///nowhere\n");
					AssetBundlesSystem system = bed.Start((bundles, config) =>
					{
						config.UseStreamingAssetsOnly = useStreamingAssetsOnly;
						config.UsingLocalServer = usingLocalServer;
						config.AssetBundlesServerUrl = usingLocalServer ? "file:///nowhere" : bed.Url;
					});
					Assert.Null(AssetBundleTestBed.Settle(system.Initialize()));
					Assert.Equal(bed.Url + "/" + Utility.GetPlatformName() + "/", AssetBundleManager.BaseDownloadingURL);
				}
				finally
				{
					// The file sits beside the test binaries, so it is removed even when an
					// assertion fails.
					File.Delete(serverUrlFile);
				}
			}
		}

		[Fact]
		public void LoadsAskedForDuringStartUpWaitForItAndASecondInitializeResolvesAtOnce()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.Start();
				IPromise<TextAsset> credits = system.LoadAssetAsync<TextAsset>(AssetBundleTestBed.Reference(AssetBundleTestBed.CreditsGuid));
				// A load asked for before Initialize stays pending over five frames and resolves
				// only after Initialize is called.
				AssetBundleTestBed.RunFrames(5);
				Assert.Equal(Statuses.Pending, ((IPromiseStatus)credits).State);

				system.Initialize();
				Assert.Equal("credits", AssetBundleTestBed.Result(credits).text);
				Assert.Equal(Statuses.Resolved, ((IPromiseStatus)system.Initialize()).State);
			}
		}

		[Fact]
		public void AMissingManifestRejectsAndALaterInitializeTriesAgain()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				string path = Path.Combine(bed.PlatformFolder, Utility.GetPlatformName());
				string content = File.ReadAllText(path);
				File.Delete(path);
				AssetBundlesSystem system = bed.Start();
				// Without the manifest file Initialize rejects; after the file is written back, a
				// later Initialize on the same system succeeds.
				Assert.StartsWith("Failed downloading bundle " + Utility.GetPlatformName(), AssetBundleTestBed.Rejection(system.Initialize()));

				File.WriteAllText(path, content);
				Assert.Null(AssetBundleTestBed.Settle(system.Initialize()));

				// A jar: URL leads to a rejection saying the manifest is not a valid asset bundle.
				system = bed.Start((bundles, config) => config.AssetBundlesServerUrl = "jar:" + bed.Url);
				Assert.StartsWith(Utility.GetPlatformName() + " is not a valid asset bundle", AssetBundleTestBed.Rejection(system.Initialize()));
			}
		}
	}
}
