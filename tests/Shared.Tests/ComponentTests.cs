using System;
using System.Reflection;
using ElroRia.Moonshots.Shared;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Shared.Tests
{
	/// <summary>
	/// Small components as a scene holds them; their serialized private fields are set as the engine would.
	/// </summary>
	public class ComponentTests : SceneObjects
	{
		FramePerSecondDisplay Display(Text text, Image background, float interval)
		{
			Systems.Register(Add("Updates").AddComponent<UpdatesSystem>());
			FramePerSecondDisplay display = Add("Fps").AddComponent<FramePerSecondDisplay>();
			AssetBundleTestBed.SetField(display, "_text", text);
			AssetBundleTestBed.SetField(display, "_background", background);
			AssetBundleTestBed.SetField(display, "_updateInterval", interval);
			return display;
		}

		[Theory]
		[InlineData(0.02f, "50 fps", 0f, 1f, 0f)]
		[InlineData(0.045f, "22 fps", 1f, 1f, 0f)]
		[InlineData(0.0625f, "16 fps", 1f, 0.5f, 0f)]
		[InlineData(0.125f, "8 fps", 1f, 0f, 0f)]
		public void FramePerSecondDisplayShowsTheRateAndItsColourBand(float deltaTime, string shown, float red, float green, float blue)
		{
			Text text = Add("Text").AddComponent<Text>();
			Image background = Add("Background").AddComponent<Image>();
			Display(text, background, 0.5f);

			Host.RunFrame(deltaTime);
			Host.RunFrame(deltaTime);

			Assert.Equal(shown, text.text);
			Assert.Equal(new Color(red, green, blue, 0.5f), background.color);
		}

		[Fact]
		public void FramePerSecondDisplayUpdatesOncePerIntervalUntilDestroyed()
		{
			Text text = Add("Text").AddComponent<Text>();
			FramePerSecondDisplay display = Display(text, Add("Background").AddComponent<Image>(), 1f);
			Host.RunFrame(0.05f);
			Host.RunFrame(0.05f);
			for (int i = 0; i < 15; i++) Host.RunFrame(0.0625f);
			Assert.Equal("20 fps", text.text);
			Host.RunFrame(0.0625f);
			Host.RunFrame(0.0625f);
			Assert.Equal("16 fps", text.text);

			Object.Destroy(display.gameObject);
			for (int i = 0; i < 20; i++) Host.RunFrame(0.125f);
			Assert.Equal("16 fps", text.text);
		}

		[Fact]
		public void GameObjectActivatorSwitchesItsTargetAndFallsBackToItsOwnObject()
		{
			GameObject self = Add("Activator");
			GameObject target = Add("Target");
			GameObjectActivator activator = self.AddComponent<GameObjectActivator>();
			AssetBundleTestBed.SetField(activator, "_targetGameObject", target);

			activator.Disable();
			Assert.False(target.activeSelf);
			activator.Enable();
			Assert.True(target.activeSelf);

			Object.Destroy(target);
			activator.Disable();
			Assert.False(self.activeSelf);
		}

		[Fact]
		public void TargetFrameRateAppliesItsFieldOnAwake()
		{
			GameObject gameObject = Add("FrameRate");
			gameObject.SetActive(false);
			gameObject.AddComponent<TargetFrameRate>().targetFrameRate = 60;
			gameObject.SetActive(true);
			Assert.Equal(60, Application.targetFrameRate);
		}

		[Fact]
		public void GraphicsIgnoreRaycastsAndLogLayoutQueries()
		{
			ICanvasRaycastFilter filter = Add("Button").AddComponent<GraphicIgnoreRaycast>();
			Assert.False(filter.IsRaycastLocationValid(new Vector2(10f, 10f), null));

			ILayoutElement layout = Add("Label").AddComponent<GraphicDebug>();
			string log = LoggingTests.Capture(() =>
			{
				layout.CalculateLayoutInputHorizontal();
				layout.CalculateLayoutInputVertical();
			});
			Assert.Contains("Label CalculateLayoutInputHorizontal", log);
			Assert.Contains("Label CalculateLayoutInputVertical", log);
		}

		[Theory]
		[InlineData(0, -17.5f, 0f, 15f, 10f)]
		[InlineData(1, 17.5f, 0f, 15f, 10f)]
		[InlineData(2, 0f, -12.5f, 20f, 15f)]
		public void AttachToScreenEdgePlacesAWallOutsideTheOrthographicView(int edge, float x, float y, float width, float height)
		{
			Camera camera = Add("Camera").AddComponent<Camera>();
			camera.orthographicSize = 5f;
			camera.aspect = 2f;
			Type type = typeof(GraphicDebug).Assembly.GetType("Opencoding.Console.Demo.AttachToScreenEdge");
			GameObject wall = Add("Wall");
			object attach = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(wall, null);
			AssetBundleTestBed.SetField(attach, "_edge", Enum.ToObject(type.GetNestedType("Edge", BindingFlags.NonPublic), edge));

			Host.RunFrame(0.1f);

			Assert.True(wall.transform.position == new Vector3(x, y, 0f));
			Assert.True(wall.transform.localScale == new Vector3(width, height, 1f));
		}

		[Fact]
		public void RectTransformScreenRectAndValuesRoundTrip()
		{
			RectTransform rectTransform = Add("Panel").AddComponent<RectTransform>();
			rectTransform.position = new Vector3(100f, 200f, 0f);
			rectTransform.sizeDelta = new Vector2(50f, 40f);
			Rect screenRect = rectTransform.ScreenRect();
			Assert.Equal(new[] { 75f, 768f - 220f, 50f, 40f }, new[] { screenRect.x, screenRect.y, screenRect.width, screenRect.height });

			RectTransformValues values = new RectTransformValues(rectTransform);
			string saved = values.ToString();
			rectTransform.anchorMin = new Vector2(0f, 0f);
			rectTransform.anchorMax = new Vector2(1f, 1f);
			rectTransform.pivot = new Vector2(0f, 1f);
			rectTransform.position = new Vector3(3f, 4f, 5f);
			rectTransform.sizeDelta = new Vector2(6f, 7f);
			values.ApplyTo(rectTransform);
			Assert.Equal(saved, new RectTransformValues(rectTransform).ToString());
		}

		[Fact]
		public void SetParentAndResetScaleKeepsTheLocalPlacementWithScaleOne()
		{
			Transform parent = Add("Parent").transform;
			parent.position = new Vector3(10f, 0f, 0f);
			parent.localScale = new Vector3(2f, 2f, 2f);
			Transform child = Add("Child").transform;
			child.position = new Vector3(1f, 1f, 1f);
			child.localScale = new Vector3(3f, 3f, 3f);

			child.SetParentAndResetScale(parent);
			Assert.True(child.position == new Vector3(12f, 2f, 2f));
			Assert.True(child.localScale == Vector3.one);
		}

		[Fact]
		public void AssetBundlesVariantsAddReplaceAndListLowerCased()
		{
			AssetBundlesVariants variants = ScriptableObject.CreateInstance<AssetBundlesVariants>();
			variants.AddNewActiveVariant("HD");
			variants.AddNewActiveVariant("HD");
			variants.AddNewActiveVariant("hd");
			variants.ReplaceActiveVariant("HD", "SD");
			variants.ReplaceActiveVariant("Missing", "Retina");
			Assert.Equal(new[] { "sd", "hd", "retina" }, variants.GetActiveVariantArray());
		}

		[Theory]
		[InlineData("HERO", "characters")]
		[InlineData("Her", null)]
		[InlineData(null, null)]
		public void AssetBundleNameRoutesMatchTheWholeNameInAnyCase(string assetName, string bundleName)
		{
			AssetBundleNameRoutes routes = ScriptableObject.CreateInstance<AssetBundleNameRoutes>();
			routes.startWithRoutes.Add(new AssetBundleNameRoutes.StartsWithRoute { assetName = "Hero", assetBundleName = "characters" });
			Assert.Equal(bundleName, routes.GetAssetBundleName(assetName));
		}
	}
}
