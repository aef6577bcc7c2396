// The start: the engine's part and the boot a game would do. A scene would hold one object with the
// systems and their serialized fields; here they are set the same way, then the systems start, the bundles
// initialize from the AssetBundles folder beside the program (a file:// URL) and frames run until it settles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using ElroRia.Moonshots.Shared;
using EngineHost;
using UnityEngine;

namespace Boot
{
	public static class Program
	{
		const int MaxFrames = 600;
		const float FrameTime = 1f / 60f;

		public static int Main()
		{
			// The scene's object: inactive while its fields are filled, then awoken, as the engine loads it.
			GameObject systemsObject = new GameObject("Systems");
			systemsObject.SetActive(false);
			UpdatesSystem updatesSystem = systemsObject.AddComponent<UpdatesSystem>();
			AssetBundlesSystem assetBundlesSystem = systemsObject.AddComponent<AssetBundlesSystem>();
			DynamicAudioSystem audioSystem = systemsObject.AddComponent<DynamicAudioSystem>();

			AssetBundlesConfig config = ScriptableObject.CreateInstance<AssetBundlesConfig>();
			config.UsingLocalServer = false;
			config.AssetBundlesServerUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "AssetBundles")).AbsoluteUri;
			SetSerializedField(assetBundlesSystem, "config", config);
			SetSerializedField(assetBundlesSystem, "VariantsConfigReference", JsonUtility.FromJson<AssetReference>("{\"guid\":\"7c1d0e5a9b2f4c3d8e6a1b0c2d3e4f50\"}"));
			SetSerializedField(assetBundlesSystem, "AssetBundleNameRoutesSpriteReference", JsonUtility.FromJson<AssetReference>("{\"guid\":\"8d2e1f6b0c3a4d5e9f7b2c1d3e4f5061\"}"));
			systemsObject.SetActive(true);

			PlayerPrefSaveConfig saveConfig = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			saveConfig.LoadData();
			LocalizationSystem localizationSystem;
			using (XmlReader locaTexts = XmlReader.Create(Path.Combine(AppContext.BaseDirectory, "Loca.xml")))
			{
				localizationSystem = new LocalizationSystem(locaTexts);
			}

			Systems.Register(updatesSystem, assetBundlesSystem, audioSystem, saveConfig, localizationSystem);
			Console.WriteLine(localizationSystem.Text("boot.title"));
			Console.WriteLine("Saved bundles version: " + assetBundlesSystem.BundlesVersion);

			List<string> loadedBundles = new List<string>();
			updatesSystem.Listeners().Add<AssetBundleLoadedEvent>((loaded) => loadedBundles.Add(loaded.AssetBundleName));
			bool settled = false;
			Exception rejection = null;
			assetBundlesSystem.Initialize().Then(() => { settled = true; }, (exception) =>
			{
				rejection = exception;
				settled = true;
			});
			int frames = 0;
			while (!settled && frames < MaxFrames)
			{
				Host.RunFrame(FrameTime);
				frames++;
			}
			saveConfig.SaveToPersistentLocation();

			if (!settled)
			{
				Console.Error.WriteLine("Asset bundles did not initialize within " + MaxFrames + " frames");
				return 1;
			}
			if (rejection != null)
			{
				Console.Error.WriteLine("Asset bundles initialization rejected: " + rejection.Message);
				return 1;
			}

			Console.WriteLine(localizationSystem.Text("boot.ready") + " after " + frames + " frames from " + AssetBundleManager.BaseDownloadingURL);
			Console.WriteLine("Bundles version: " + assetBundlesSystem.BundlesVersion);
			Console.WriteLine("Asset database: version " + assetBundlesSystem.AssetDatabaseReference.Version + ", " + assetBundlesSystem.AssetDatabaseReference.assets.Count + " assets");
			Console.WriteLine("Active variants: " + string.Join(", ", AssetBundleManager.ActiveVariants));
			Console.WriteLine("Sprite routes: coin " + (assetBundlesSystem.SpriteExists("coin") ? "routed" : "missing"));
			Console.WriteLine("Bundles loaded: " + string.Join(", ", loadedBundles));
			return 0;
		}

		/// <summary>
		/// Fills a [SerializeField] field as the scene's data would.
		/// </summary>
		static void SetSerializedField(object target, string fieldName, object value)
		{
			target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
		}
	}
}
