using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LoadingKitTests : EngineTest
{
	const string ScreenPath = "Prefabs/MainMenu/LoadingScreenOnGUI";

	static LoadingScreenOnGui OnGuiPrefab()
	{
		LoadingScreenOnGui screen = Engine.Prefab(ScreenPath).AddComponent<LoadingScreenOnGui>();
		screen.Background = Tex("background");
		screen.barBackgroundTexture = Tex("bar background");
		screen.barTexture = Tex("bar");
		return screen;
	}

	[Fact]
	public void L1_LoadLevel_shows_the_screen_and_changes_level_a_frame_later_keeping_it()
	{
		OnGuiPrefab();
		Engine.Level("menu2", () => new GameObject("menu2 floor"));

		SceneLoad.LoadLevel("menu2", ScreenPath);
		LoadingScreenOnGui screen = Object.FindObjectOfType<LoadingScreenOnGui>();
		Assert.Equal("LoadingScreenOnGUI", screen.name);
		Assert.Null(GameObject.Find("menu2 floor"));

		Engine.Frame();
		Assert.Contains(Engine.Drawn, d => d.Text == "0%");
		Assert.NotNull(GameObject.Find("menu2 floor"));
		Assert.True(screen);
		Assert.Null(GameObject.Find("LevelLateLoader"));
	}

	[Fact]
	public void L1_LoadLevel_refuses_a_missing_prefab_and_one_without_a_single_LoadingScreen()
	{
		Exception missing = Assert.Throws<Exception>(() => SceneLoad.LoadLevel("menu2", ScreenPath));
		Assert.Contains("No loading screen prefab found", missing.Message);

		GameObject prefab = Engine.Prefab(ScreenPath);
		Assert.Contains("does not have", Assert.Throws<Exception>(() => SceneLoad.LoadLevel(1, ScreenPath)).Message);

		prefab.AddComponent<LoadingScreenOnGui>();
		prefab.AddComponent<LoadingScreenUI>();
		Assert.Contains("multiple", Assert.Throws<Exception>(() => SceneLoad.LoadLevel("menu2", ScreenPath)).Message);
		Assert.Null(GameObject.Find("LevelLateLoader"));
	}
}
