using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	/// <summary>
	/// A caller's pooled asset type: its Id is its name.
	/// </summary>
	public class PooledIcon : ScriptableObject, IHasStringId
	{
		public string Id
		{
			get { return name; }
		}
	}

	public class AssetLoaderTests
	{
		static AssetLoader<PooledIcon> StartLoader(AssetBundleTestBed bed)
		{
			bed.AddBundle("icons/pooled", null, AssetBundleTestBed.Asset("star", typeof(PooledIcon)));
			bed.StartAndInitialize();
			AssetBundleNameRoutes routes = ScriptableObject.CreateInstance<AssetBundleNameRoutes>();
			routes.startWithRoutes.Add(new AssetBundleNameRoutes.StartsWithRoute { assetName = "star", assetBundleName = "icons/pooled" });
			return new AssetLoader<PooledIcon>(routes);
		}

		static PooledIcon Instance(string name)
		{
			PooledIcon icon = ScriptableObject.CreateInstance<PooledIcon>();
			icon.name = name;
			return icon;
		}

		[Fact]
		public void AReturnedAssetIsHandedOutOnceBeforeTheNextLoad()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetLoader<PooledIcon> loader = StartLoader(bed);
				PooledIcon loaded = AssetBundleTestBed.Result(loader.GetAsset("star"));
				Assert.Equal("star", loaded.name);

				PooledIcon returned = Instance("star");
				loader.ReturnAsset(returned);
				Assert.Contains("Trying to pool an asset that was already pooled", LoggingTests.Capture(() => loader.ReturnAsset(returned)));
				Assert.Same(returned, AssetBundleTestBed.Result(loader.GetAsset("star")));
				Assert.Same(loaded, AssetBundleTestBed.Result(loader.GetAsset("star")));
			}
		}

		[Fact]
		public void AnUnroutedNameIsRejectedAndADestroyedPooledAssetIsNotHandedOut()
		{
			using (AssetBundleTestBed bed = new AssetBundleTestBed())
			{
				AssetLoader<PooledIcon> loader = StartLoader(bed);
				Assert.Equal("Invalid empty AssetBundleName for moon", AssetBundleTestBed.Rejection(loader.GetAsset("moon")));

				PooledIcon returned = Instance("star");
				PooledIcon behind = Instance("star");
				loader.ReturnAsset(returned);
				loader.ReturnAsset(behind);
				UnityEngine.Object.Destroy(returned);
				Assert.NotSame(returned, AssetBundleTestBed.Result(loader.GetAsset("star")));
				Assert.Same(behind, AssetBundleTestBed.Result(loader.GetAsset("star")));
			}
		}
	}
}
