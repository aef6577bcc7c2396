/*
 * Drives AssetBundlesSystem and the static AssetBundleManager against a throwaway
 * AssetBundleTestBed, whose bundles, events and frame stepping the tests use, and checks what each
 * load resolves to or the exact text it rejects with. Most tests call StartAndInitialize and then
 * load; some load before Initialize, add bundles with dependencies, or set
 * AssetBundleManager.Delay to hold downloads. Result, Rejection and Settle turn a promise into its
 * value, its rejection text, or null when it resolves.
 */
using System;
using System.Collections.Generic;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace Shared.Tests
{
	public class AssetBundleLoadingTests
	{
		[Fact]
		public void AssetsLoadByNamesAndByReferenceAndGuidsResolveToNames()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				TextAsset credits = AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("texts/credits", "Credits"));
				Assert.Equal("credits", credits.text);
				// Loading through the GUID's reference yields the very same instance as the load
				// by bundle and asset name, not a second copy.
				Assert.Same(credits, AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>(AssetBundleTestBed.Reference(AssetBundleTestBed.CreditsGuid))));
				Assert.Equal("Credits", system.GetAssetName(AssetBundleTestBed.CreditsGuid));
				Assert.Equal("texts/credits", system.GetAssetBundleName(AssetBundleTestBed.CreditsGuid));
				// An unknown GUID maps to the placeholder <missing> for both names instead of
				// throwing.
				Assert.Equal("<missing>", system.GetAssetName("unknown"));
				Assert.Equal("<missing>", system.GetAssetBundleName("unknown"));
			}
		}

		[Fact]
		public void SpritesLoadThroughTheirRoutesAndPrefabsThroughTheDatabase()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.Start();
				// Before Initialize no sprite route is known, yet the GetSprite and GetPrefab
				// promises taken now wait and resolve once Initialize settles.
				Assert.False(system.SpriteExists("coin"));
				IPromise<Sprite> coin = system.GetSprite("coin");
				IPromise<GameObject> menu = system.GetPrefab("MainMenu");
				Assert.Null(AssetBundleTestBed.Settle(system.Initialize()));
				Assert.Equal("coin", AssetBundleTestBed.Result(coin).name);
				Assert.Equal("MainMenu", AssetBundleTestBed.Result(menu).name);
				// gem is in sprites/icons, as the next test shows, but has no sprite route, so
				// SpriteExists and GetSprite go by the routes and not by a bundle's contents.
				Assert.False(system.SpriteExists("gem"));
				Assert.Equal("Invalid Asset:gem", AssetBundleTestBed.Rejection(system.GetSprite("gem")));
			}
		}

		[Fact]
		public void AllAssetsOfATypeLoadWithSubAssetsAndASubAssetIsFoundByName()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				Sprite[] sprites = AssetBundleTestBed.Result(system.LoadAllAssetsAsync<Sprite>("sprites/icons"));
				Assert.Equal(new[] { "coin", "gem" }, Array.ConvertAll(sprites, sprite => sprite.name));
				TextAsset[] texts = AssetBundleTestBed.Result(system.LoadAllAssetsAsync<TextAsset>("texts/credits"));
				// Page is a sub-asset of texts/credits: it is listed along with Credits and also
				// loads alone by its name.
				Assert.Equal(new[] { "Credits", "Page" }, Array.ConvertAll(texts, text => text.name));
				Assert.Equal("page", AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("texts/credits", "Page")).text);
				// A null bundle name rejects with a text that has no asset name, unlike the
				// empty-name load in EmptyNamesAndMissingAssetsAreRejected.
				Assert.Equal("Invalid empty AssetBundleName", AssetBundleTestBed.Rejection(system.LoadAllAssetsAsync<Sprite>(null)));
			}
		}

		[Fact]
		public void DependenciesLoadFirstAndEachLoadedBundleIsAnnouncedAndAFailedOneRejects()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				// A null asset leaves the bundle without a file, so deps/missing fails to
				// download, as flaky/bundle does below.
				bed.AddBundle("deps/bottom", null, AssetBundleTestBed.Asset("Bottom", typeof(TextAsset), new { text = "bottom" }));
				bed.AddBundle("deps/top", new[] { "deps/bottom" }, AssetBundleTestBed.Asset("Top", typeof(TextAsset), new { text = "top" }));
				bed.AddBundle("deps/missing", null, null);
				bed.AddBundle("deps/orphan", new[] { "deps/missing" }, AssetBundleTestBed.Asset("Orphan", typeof(TextAsset)));
				AssetBundlesSystem system = bed.StartAndInitialize();
				List<AssetBundleLoadedEvent> loaded = bed.Events<AssetBundleLoadedEvent>();
				Assert.Equal("top", AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("deps/top", "Top")).text);
				// bottom is announced before top, so a dependency finishes loading before the
				// bundle that needs it.
				Assert.Equal(new[] { "deps/bottom", "deps/top" }, loaded.ConvertAll(loadedEvent => loadedEvent.AssetBundleName));
				// The rejection names both the bundle asked for and the dependency that failed.
				Assert.Equal("deps/orphan Failed to load dependency deps/missing", AssetBundleTestBed.Rejection(system.LoadAssetAsync<TextAsset>("deps/orphan", "Orphan")));
			}
		}

		[Fact]
		public void TheSameAssetAskedTwiceSharesOnePromiseAndAnotherTypeIsRejected()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				IPromise<TextAsset> first = system.LoadAssetAsync<TextAsset>("texts/credits", "Credits");
				// A second identical request returns the first one's promise, while a request for
				// another type is rejected and leaves the first still resolving.
				Assert.Same(first, system.LoadAssetAsync<TextAsset>("texts/credits", "Credits"));
				Assert.Equal("Wrong asset type", AssetBundleTestBed.Rejection(system.LoadAssetAsync<GameObject>("texts/credits", "Credits")));
				Assert.Equal("credits", AssetBundleTestBed.Result(first).text);
			}
		}

		[Theory]
		[InlineData("", "Credits", "Invalid empty AssetBundleName for Credits")]
		[InlineData("texts/credits", null, "Invalid empty AssetName")]
		[InlineData("texts/credits", "Missing", "Asset Missing NOT found on AssetBundle")]
		public void EmptyNamesAndMissingAssetsAreRejected(string assetBundleName, string assetName, string expected)
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				Assert.Equal(expected, AssetBundleTestBed.Rejection(system.LoadAssetAsync<TextAsset>(assetBundleName, assetName)));
			}
		}

		[Fact]
		public void ALoadBeforeInitializeIsRejected()
		{
			// The manager is static: this puts it back to where a process starts, before any Initialize.
			typeof(AssetBundleManager).GetProperty("AssetBundleManifest").SetValue(null, null);
			string rejection = AssetBundleTestBed.Rejection(AssetBundleManager.LoadAssetAsync<TextAsset>("before/initialize", "Nothing"));
			Assert.Equal("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()", rejection);
		}

		[Fact]
		public void AFailedDownloadRejectsAndIsAnnouncedAndARetryDownloadsAgain()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				bed.AddBundle("flaky/bundle", null, null);
				AssetBundlesSystem system = bed.StartAndInitialize();
				List<AssetBundleDownloadErrorEvent> errors = bed.Events<AssetBundleDownloadErrorEvent>();
				// The failed load rejects and raises one error event; once WriteBundle supplies
				// the file, the same request downloads anew, so the failure is not kept.
				Assert.StartsWith("Failed downloading bundle flaky/bundle", AssetBundleTestBed.Rejection(system.LoadAssetAsync<TextAsset>("flaky/bundle", "Flaky")));
				Assert.Equal("flaky/bundle", Assert.Single(errors).AssetBundleName);

				bed.WriteBundle("flaky/bundle", AssetBundleTestBed.Asset("Flaky", typeof(TextAsset), new { text = "retried" }));
				Assert.Equal("retried", AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("flaky/bundle", "Flaky")).text);
			}
		}

		[Fact]
		public void PendingListsTellDownloadsFromBundlesWaitingForTheirDependencies()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				bed.AddBundle("slow/base", null, AssetBundleTestBed.Asset("Base", typeof(TextAsset), new { text = "base" }));
				bed.AddBundle("slow/top", new[] { "slow/base" }, AssetBundleTestBed.Asset("Top", typeof(TextAsset), new { text = "top" }));
				AssetBundlesSystem system = bed.StartAndInitialize();
				int downloaded = AssetBundleManager.GetDownloadedBundlesCount();
				// Delay applies per request: only slow/base is held, and it goes back to 0 at once
				// so slow/top and later loads are not slowed.
				AssetBundleManager.Delay = 1f;
				system.LoadAssetAsync<TextAsset>("slow/base", "Base");
				AssetBundleManager.Delay = 0f;
				IPromise<TextAsset> top = system.LoadAssetAsync<TextAsset>("slow/top", "Top");
				Assert.Contains("slow/top", AssetBundleManager.PendingDownloadAssetBundles());

				// After one frame slow/top has downloaded (count + 1) but sits in the resolve list
				// waiting for slow/base, which is still held.
				AssetBundleTestBed.RunFrames(1);
				Assert.Contains("slow/base", AssetBundleManager.PendingDownloadAssetBundles());
				Assert.DoesNotContain("slow/top", AssetBundleManager.PendingDownloadAssetBundles());
				Assert.Contains("slow/top", AssetBundleManager.PendingResolveAssetBundles());
				Assert.Equal(downloaded + 1, AssetBundleManager.GetDownloadedBundlesCount());

				// Once top resolves it leaves the resolve list, and both bundles count as
				// downloaded.
				Assert.Equal("top", AssetBundleTestBed.Result(top).text);
				Assert.DoesNotContain("slow/top", AssetBundleManager.PendingResolveAssetBundles());
				Assert.Equal(downloaded + 2, AssetBundleManager.GetDownloadedBundlesCount());
			}
		}

		[Fact]
		public void UnloadingReleasesABundleAndItsDependenciesByReferenceCount()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				bed.AddBundle("refs/base", null, AssetBundleTestBed.Asset("Base", typeof(TextAsset)));
				// The file is refs/main.hd while the loads ask for refs/main: with hd the active
				// variant, the name gains that suffix.
				bed.AddBundle("refs/main.hd", new[] { "refs/base" }, AssetBundleTestBed.Asset("Main", typeof(TextAsset)));
				AssetBundlesSystem system = bed.StartAndInitialize();
				int downloaded = AssetBundleManager.GetDownloadedBundlesCount();
				AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("refs/main", "Main"));
				AssetBundleTestBed.Result(system.LoadAssetAsync<TextAsset>("refs/base", "Base"));
				Assert.Equal(downloaded + 2, AssetBundleManager.GetDownloadedBundlesCount());

				// refs/base is held twice, as main's dependency and by its own load, so unloading
				// main frees only main, and base goes with its own unload.
				AssetBundleManager.UnloadAssetBundle("refs/main");
				Assert.Equal(downloaded + 1, AssetBundleManager.GetDownloadedBundlesCount());
				AssetBundleManager.UnloadAssetBundle("refs/base");
				Assert.Equal(downloaded, AssetBundleManager.GetDownloadedBundlesCount());
			}
		}

		[Fact]
		public void TheSimulatedDelayHoldsEachDownload()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				// SimulateDelay is set through reflection on the bundles object the start callback
				// receives; after 15 frames Initialize is still pending, yet it resolves when
				// settled.
				AssetBundlesSystem system = bed.Start((bundles, config) => AssetBundleTestBed.SetField(bundles, "SimulateDelay", 2f));
				IPromise initialized = system.Initialize();
				AssetBundleTestBed.RunFrames(15);
				Assert.Equal(Statuses.Pending, ((IPromiseStatus)initialized).State);
				Assert.Null(AssetBundleTestBed.Settle(initialized));
			}
		}

		[Theory]
		[InlineData(false, false)]
		[InlineData(false, true)]
		[InlineData(true, false)]
		[InlineData(true, true)]
		public void ScenesLoadFromTheirBundle(bool async, bool byReference)
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				AssetReference title = AssetBundleTestBed.Reference(AssetBundleTestBed.TitleGuid);
				List<string> loaded = new List<string>();
				UnityAction<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded.Add(scene.name + " " + mode);
				// sceneLoaded is static, so the handler is removed in finally to keep it from
				// collecting loads from later tests.
				SceneManager.sceneLoaded += onLoaded;
				try
				{
					// The async calls pass true and the sync calls false, and the expected mode
					// follows from that: Additive for async, Single for sync.
					IPromise load = async
						? (byReference ? system.LoadSceneAsync(title, true) : system.LoadSceneAsync("scenes/title", "Title", true))
						: (byReference ? system.LoadScene(title, false) : system.LoadScene("scenes/title", "Title", false));
					Assert.Null(AssetBundleTestBed.Settle(load));
				}
				finally
				{
					SceneManager.sceneLoaded -= onLoaded;
				}
				// Exactly one entry means each path raises sceneLoaded once.
				Assert.Equal(new[] { async ? "Title Additive" : "Title Single" }, loaded);
			}
		}

		[Theory]
		[InlineData(null, "Title", "Invalid empty AssetBundleName")]
		[InlineData("scenes/title", null, "Invalid empty levelName")]
		[InlineData("scenes/none", "None", "Failed downloading bundle scenes/none")]
		public void AScenesBundleOrNameMissingIsRejected(string sceneBundleName, string sceneName, string expected)
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetBundlesSystem system = bed.StartAndInitialize();
				// StartsWith is used because the download failure text goes on past the bundle
				// name.
				Assert.StartsWith(expected, AssetBundleTestBed.Rejection(system.LoadSceneAsync(sceneBundleName, sceneName, false)));
			}
		}
	}
}
