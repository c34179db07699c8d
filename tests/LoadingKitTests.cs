/*
 * Exercises the loading kit through Engine. SceneLoad.LoadLevel places the loading screen prefab
 * from a resource path and changes level a frame later. SceneLoader then places the new level's
 * prefabs, raising the percentage a share per frame, while a Test script's lifecycle waits for
 * SceneLoad.LoadingIsDone. The screens show the percentage through GUI, or through a Text and a
 * RectTransform. Later tests cover SingletonLoadLevelAsync with the Loading script, and the
 * LoadLevel, MenuGui and DemoMenuGui scripts that start loads, mostly read back through
 * Engine.Drawn, Engine.Output and Find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LoadingKitTests : EngineTest
{
	/// <summary>
	/// The resource path the loading screen prefab is registered under; SceneLoad.LoadLevel is
	/// handed this path.
	/// </summary>
	const string ScreenPath = "Prefabs/MainMenu/LoadingScreenOnGUI";

	/// <summary>A loading screen that keeps every percentage it is given.</summary>
	class RecordingScreen : LoadingScreen
	{
		public List<int> seen = new List<int>();
		/// <summary>
		/// Records each percentage instead of drawing, so SceneLoader's reports can be read back in
		/// order.
		/// </summary>
		protected override void UpdateLoadingText(int percentage) { seen.Add(percentage); }
		protected override void UpdateLoadingBar(int percentage) { }
	}

	/// <summary>
	/// Without these textures the OnGui screen throws on every frame.
	/// </summary>
	static LoadingScreenOnGui WithTextures(LoadingScreenOnGui screen)
	{
		screen.Background = Tex("background");
		screen.barBackgroundTexture = Tex("bar background");
		screen.barTexture = Tex("bar");
		return screen;
	}

	static void OnGuiPrefab()
	{
		WithTextures(Engine.Prefab(ScreenPath).AddComponent<LoadingScreenOnGui>());
	}

	static string Percent()
	{
		// Drawn holds only the latest frame's drawing, and the percentage is the last label the
		// OnGui screen draws.
		return Engine.Drawn.Last(d => d.Kind == "label").Text;
	}

	static bool Loaded()
	{
		return Find("menu2 floor") != null;
	}

	static void Menu2()
	{
		Engine.Level("menu2", () => new GameObject("menu2 floor"));
	}

	[Fact]
	public void LoadLevel_shows_the_screen_and_changes_level_a_frame_later_keeping_it()
	{
		OnGuiPrefab();
		Menu2();

		SceneLoad.LoadLevel("menu2", ScreenPath);
		LoadingScreenOnGui screen = Object.FindObjectOfType<LoadingScreenOnGui>();
		// The screen is in the scene at once, under the prefab's name without a Clone suffix,
		// while the level change waits for the next frame.
		Assert.Equal("LoadingScreenOnGUI", screen.name);
		Assert.False(Loaded());

		Engine.Frame();
		Assert.Equal("0%", Percent());
		Assert.True(Loaded());
		Assert.True(screen);
		// After the change the screen survives and no LevelLateLoader object is left behind.
		Assert.Null(Find("LevelLateLoader"));
	}

	[Fact]
	public void LoadLevel_refuses_a_missing_prefab_and_one_without_a_single_LoadingScreen()
	{
		// Three refusals: no prefab at the path, a prefab with no LoadingScreen, and a prefab with
		// both screens. The index overload refuses too, and none of them leaves a LevelLateLoader.
		Exception missing = Assert.Throws<Exception>(() => SceneLoad.LoadLevel("menu2", ScreenPath));
		Assert.Contains("No loading screen prefab found", missing.Message);

		GameObject prefab = Engine.Prefab(ScreenPath);
		Assert.Contains("does not have", Assert.Throws<Exception>(() => SceneLoad.LoadLevel(1, ScreenPath)).Message);

		prefab.AddComponent<LoadingScreenOnGui>();
		prefab.AddComponent<LoadingScreenUI>();
		Assert.Contains("multiple", Assert.Throws<Exception>(() => SceneLoad.LoadLevel("menu2", ScreenPath)).Message);
		Assert.Null(Find("LevelLateLoader"));
	}

	[Fact]
	public void Chain_the_new_level_builds_behind_the_screen_and_then_releases_its_scripts()
	{
		OnGuiPrefab();
		string[] paths = { "Scene/a", "Scene/b", "Scene/c", "Scene/d" };
		foreach (string path in paths)
		{
			// EditorOnly tags on the prefabs let the check below show that the placed copies end
			// up Untagged.
			Engine.Prefab(path).tag = "EditorOnly";
		}
		// The new level holds an EditorOnly camera, a SceneLoader listing the four prefabs and a
		// Test script that logs its lifecycle.
		Engine.Level("menu2", () =>
		{
			Make("editor camera", "EditorOnly");
			new GameObject("loader").AddComponent<SceneLoader>().ScenePrefabsPaths = paths.ToList();
			new GameObject("test").AddComponent<Test>();
		});

		SceneLoad.LoadLevel("menu2", ScreenPath);
		Engine.Frame();
		Assert.Equal("0%", Percent());
		Assert.NotNull(Find("editor camera"));
		LoadingScreenOnGui screen = Object.FindObjectOfType<LoadingScreenOnGui>();

		// Four prefabs give 25% a frame, and LoadingIsDone stays false throughout those frames.
		foreach (string shown in new[] { "25%", "50%", "75%", "100%" })
		{
			Engine.Frame();
			Assert.Equal(shown, Percent());
			Assert.False(SceneLoad.LoadingIsDone);
		}
		// By 100% the EditorOnly camera is gone, and Test has logged neither Awake nor any update.
		Assert.Null(Find("editor camera"));
		Assert.All(new[] { "a", "b", "c", "d" }, name => Assert.Equal("Untagged", Find(name).tag));
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Awake") || line.Contains("Update"));

		// The next frame ends loading, removes the SceneLoader and lets Test run Awake and then
		// Start; its updates follow on the frame after.
		Engine.Frame();
		Assert.True(SceneLoad.LoadingIsDone);
		Assert.Null(Object.FindObjectOfType<SceneLoader>());
		Assert.Equal(new[] { "Awake: test (UnityEngine.GameObject)", "Start: test (UnityEngine.GameObject)" }, Engine.Output);

		Engine.Frame();
		Assert.Equal(new[] { "FixedUpdate", "Update", "LateUpdate" }, Engine.Output.Skip(2).Select(line => line.Split(':')[0]));
		// At 100% the screen stays through 0.9 s and is destroyed by 1 s.
		Engine.Seconds(0.9f);
		Assert.True(screen);
		Engine.Seconds(0.1f);
		Assert.False(screen);
	}

	[Fact]
	public void the_OnGui_screen_draws_background_caption_bar_and_percentage_and_goes_at_100()
	{
		LoadingScreenOnGui screen = WithTextures(Make("screen").AddComponent<LoadingScreenOnGui>());
		Engine.Frame();
		screen.UpdateLoadingPercentage(45);
		Engine.Frame();

		// Five drawings in order: background, caption, bar background, bar and percentage; the
		// background fills the 1920 by 1080 screen.
		Assert.Equal(new[] { "background", "LOADING:", "bar background", "bar", "45%" }, Engine.Drawn.Select(d => d.Text));
		Assert.Equal(new Rect(0, 0, 1920, 1080), Engine.Drawn[0].Rect);
		Assert.Equal(new Rect(660, 495, 600, 30), Engine.Drawn[1].Rect);
		// The bar is 45% of the 600-pixel width: 0.45 × 600 = 270.
		Assert.Equal(new Rect(660, 525, 270, 30), Engine.Drawn[3].Rect);

		screen.UpdateLoadingPercentage(100);
		Engine.Seconds(0.9f);
		Assert.True(screen);
		Engine.Seconds(0.1f);
		Assert.False(screen);

		LoadingScreenOnGui atOnce = WithTextures(Make("screen").AddComponent<LoadingScreenOnGui>());
		// Without the hold at 100%, the screen goes within a frame.
		atOnce.HoldAtHundredPercent = false;
		atOnce.UpdateLoadingPercentage(100);
		Engine.Frame();
		Assert.False(atOnce);
	}

	[Fact]
	public void the_OnGui_screen_throws_on_every_pass_without_its_textures()
	{
		LoadingScreenOnGui screen = Make("screen").AddComponent<LoadingScreenOnGui>();
		// Every frame throws again, not only the first; once Background is set, the missing bar
		// texture is reported next.
		Assert.Contains("Assign a Texture", Assert.Throws<Exception>(() => Engine.Frame()).Message);
		Assert.Contains("Assign a Texture", Assert.Throws<Exception>(() => Engine.Frame()).Message);

		screen.Background = Tex("background");
		Assert.Contains("bar texture", Assert.Throws<Exception>(() => Engine.Frame()).Message);
	}

	[Fact]
	public void the_UI_screen_writes_the_percentage_and_shrinks_the_bar_from_its_left_edge()
	{
		GameObject go = Make("screen", "Untagged", 0, 0, typeof(Text), typeof(RectTransform));
		go.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
		go.GetComponent<RectTransform>().anchoredPosition = new Vector2(10, 5);
		LoadingScreenUI screen = go.AddComponent<LoadingScreenUI>();
		screen.LoadingText = go.GetComponent<Text>();
		screen.LoadingBar = go.GetComponent<RectTransform>();
		Engine.Frame();
		// At start the text reads 0% and the bar has zero width.
		Assert.Equal("0%", screen.LoadingText.text);
		Assert.Equal(0, screen.LoadingBar.sizeDelta.x);

		screen.UpdateLoadingPercentage(25);
		Assert.Equal("25%", screen.LoadingText.text);
		Assert.Equal(new Vector2(100, 20), screen.LoadingBar.sizeDelta);
		// Worked case: the full width is 400, so 25% gives 100. x moves by half the shrink, 10 −
		// (400 − 100) / 2 = −140, which keeps the left edge at 10 − 200 = −190 = −140 − 50.
		Assert.Equal(new Vector2(-140, 5), screen.LoadingBar.anchoredPosition);
	}

	[Fact]
	public void the_UI_screen_throws_without_its_bar_or_its_text()
	{
		LoadingScreenUI screen = Make("screen").AddComponent<LoadingScreenUI>();
		// The missing bar is reported first; once the bar is set, the missing text is.
		Assert.Contains("*LoadingBar*", Assert.Throws<Exception>(() => Engine.Frame()).Message);

		screen = Make("screen", "Untagged", 0, 0, typeof(RectTransform)).AddComponent<LoadingScreenUI>();
		screen.LoadingBar = screen.gameObject.GetComponent<RectTransform>();
		Assert.Contains("*LoadingText*", Assert.Throws<Exception>(() => Engine.Frame()).Message);
	}

	[Fact]
	public void SceneLoader_reports_1_percent_first_then_the_share_loaded()
	{
		RecordingScreen screen = Make("screen").AddComponent<RecordingScreen>();
		Engine.Prefab("Scene/a");
		Engine.Prefab("Scene/b");
		SceneLoader loader = Make("loader").AddComponent<SceneLoader>();
		loader.ScenePrefabsPaths = new List<string> { "Scene/a", "Scene/b" };

		Engine.Frame(3);
		// 1 is reported before any prefab, then each of the two prefabs adds half; afterwards the
		// loader has removed itself and loading is marked done.
		Assert.Equal(new[] { 0, 1, 50, 100 }, screen.seen);
		Assert.False(loader);
		Assert.True(SceneLoad.LoadingIsDone);
	}

	[Fact]
	public void SceneLoader_without_paths_or_a_screen_logs_and_removes_itself_and_a_missing_prefab_throws()
	{
		SceneLoader empty = Make("loader").AddComponent<SceneLoader>();
		// Adding a SceneLoader clears LoadingIsDone at once; with no paths it logs an error,
		// removes itself and sets the flag back.
		Assert.False(SceneLoad.LoadingIsDone);
		Engine.Frame();
		Assert.Contains(Engine.Output, line => line.StartsWith("Error: SceneLoader - No *ScenePrefabs*"));
		Assert.False(empty);
		Assert.True(SceneLoad.LoadingIsDone);

		SceneLoader alone = Make("loader").AddComponent<SceneLoader>();
		alone.ScenePrefabsPaths = new List<string> { "Scene/missing" };
		Engine.Frame();
		// With paths but no LoadingScreen in the scene, it logs an error and removes itself.
		Assert.Contains(Engine.Output, line => line.StartsWith("Error: An instance of *LoadingScreen* does not exist"));
		Assert.False(alone);

		Make("screen").AddComponent<RecordingScreen>();
		Make("loader").AddComponent<SceneLoader>().ScenePrefabsPaths = new List<string> { "Scene/missing" };
		// Once a screen exists, a path with no prefab throws from the frame.
		Assert.Contains("does not exist at location: Scene/missing", Assert.Throws<Exception>(() => Engine.Frame()).Message);
	}

	[Fact]
	public void SceneLoadBehaviour_forwards_at_once_when_loading_is_done()
	{
		Make("test").AddComponent<Test>();
		// With loading done, Awake runs as the component is added, and the rest of the lifecycle
		// runs in Unity's order on the first frame.
		Assert.Equal(new[] { "Awake: test (UnityEngine.GameObject)" }, Engine.Output);
		Engine.Frame();
		Assert.Equal(new[] { "Awake", "Start", "FixedUpdate", "Update", "LateUpdate" }, Engine.Output.Select(line => line.Split(':')[0]));
	}

	[Fact]
	public void Loading_follows_the_smoothed_progress_and_the_level_activates_on_the_second_frame_at_0_9()
	{
		Engine.Level("Loading", () => Make("loading").AddComponent<Loading>());
		Menu2();
		Application.LoadLevel("Loading");
		// Two frames load the Loading level and start its script, which already has a load under
		// way, so a second request is refused.
		Engine.Frame(2);
		SingletonLoadLevelAsync loader = SingletonLoadLevelAsync.GetInstance();
		Assert.True(loader.IsLoading);
		Assert.False(loader.LoadLevelAsync("menu2"));

		List<float> bar = new List<float>();
		// Each frame records the scrollbar's size until the smoothed progress settles at 0.9; the
		// bar must take over twenty frames and never shrink.
		while (!Mathf.Approximately(loader.SmoothProgress, 0.9f))
		{
			Engine.Frame();
			bar.Add(Engine.Drawn.Single(d => d.Kind == "scrollbar").Size);
		}
		Assert.True(bar.Count > 20);
		Assert.Equal(bar.OrderBy(size => size), bar);
		Assert.False(Loaded());
		// One frame after the smoothed value reaches 0.9, the bar shows full and menu2 is loaded.
		Engine.Frame();
		Assert.True(Mathf.Approximately(1, Engine.Drawn.Single(d => d.Kind == "scrollbar").Size));
		Assert.True(Loaded());
	}

	[Fact]
	public void the_index_overload_loads_and_a_level_change_makes_a_new_instance()
	{
		Menu2();
		SingletonLoadLevelAsync loader = SingletonLoadLevelAsync.GetInstance();
		// menu2, the only level registered, is index 0 here; a second request while one is under
		// way is refused.
		Assert.True(loader.LoadLevelAsync(0));
		Assert.False(loader.LoadLevelAsync(0));
		Engine.Seconds(1);
		Assert.True(Loaded());
		// After the level change, GetInstance gives a new object.
		Assert.NotSame(loader, SingletonLoadLevelAsync.GetInstance());
	}

	[Fact]
	public void LoadLevel_loads_Loading_on_any_key_or_button()
	{
		// Title builds a fresh LoadLevel, so the second case starts from a new script.
		Engine.Level("Title", () => Make("any key").AddComponent<LoadLevel>());
		Engine.Level("Loading", () => new GameObject("loading floor"));
		Make("any key").AddComponent<LoadLevel>();
		Engine.Frame();
		Assert.Null(Find("loading floor"));
		Engine.AnyKeyDown();
		Engine.Frame();
		Assert.NotNull(Find("loading floor"));
		Application.LoadLevel("Title");
		Engine.Frame();
		Assert.Null(Find("loading floor"));
		// A mouse press counts as any key, since anyKeyDown includes mouseDown.
		Engine.Tap(0, 0);
		Engine.Frame();
		Assert.NotNull(Find("loading floor"));
	}

	[Fact]
	public void MenuGui_loads_menu2_behind_the_OnGui_screen_on_start()
	{
		OnGuiPrefab();
		Menu2();
		Make("menu").AddComponent<MenuGui>();
		Engine.Frame();
		Assert.NotNull(Object.FindObjectOfType<LoadingScreenOnGui>());
		Assert.False(Loaded());
		Engine.Frame();
		Assert.True(Loaded());
	}

	[Theory]
	[InlineData("a second after start")]
	[InlineData("drawing the background")]
	[InlineData("a click on the button")]
	public void DemoMenuGui_loads_menu2_behind_the_OnGui_screen(string on)
	{
		OnGuiPrefab();
		Menu2();
		DemoMenuGui demo = Make("demo").AddComponent<DemoMenuGui>();
		// Three ways to start: waiting a second (no screen appears before then), setting a
		// Background to draw, or clicking the button.
		if (on == "a second after start")
		{
			Engine.Seconds(1);
			Assert.Null(Object.FindObjectOfType<LoadingScreenOnGui>());
		}
		if (on == "drawing the background")
		{
			demo.Background = Tex("background");
		}
		if (on == "a click on the button")
		{
			// Input y counts from the bottom and GUI.Button flips it with Screen.height, so this
			// press lands at x 960, 525 pixels from the top.
			Engine.Tap(960, 1080 - 525);
		}
		Engine.Frame();
		Assert.NotNull(Object.FindObjectOfType<LoadingScreenOnGui>());
		Engine.Frame();
		Assert.True(Loaded());
	}
}
