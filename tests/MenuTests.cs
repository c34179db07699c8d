/*
 * Drives the game's menu, level-select, promo and ad scripts through a simulated engine and checks
 * what they leave behind: object visibility, saved preferences, logged output and played sounds.
 * Helpers build scenes from named objects, buttons and a camera, and the tests step time by frames
 * or seconds before asserting. Several tests rely on timing boundaries, stepping just short of a
 * delay and then one frame more, so changing a script's delay shifts these checks. The shared menu
 * scene is registered and loaded by MenuLevel, and later tests depend on the order of taps within
 * them.
 */
using System;
using System.Linq;
using StartApp;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Prefix of every store-page line that Engine.Output is expected to hold; the tests append a
	/// package id to it.
	/// </summary>
	const string Store = "OpenURL market://details?id=";

	/// <summary>Buttons named "tag button", a row of them, and a camera to tap through.</summary>
	static void Buttons(params string[] tags)
	{
		// The camera is made first so the buttons can be tapped through it; each button sits 100
		// units further along x (0, 100, 200…), so no two overlap.
		Cam("camera");
		for (int i = 0; i < tags.Length; i++)
		{
			Make(tags[i] + " button", tags[i], 100 * i, 100, typeof(Collider));
		}
	}

	static void Tap(string tag)
	{
		TapAndFrame(Find(tag + " button"));
	}

	[Fact]
	public void the_back_key_closes_a_showing_ad_else_quits()
	{
		Script<adsJava>();
		Make("back").AddComponent<StartAppBackPlugin>();
		Engine.Frame();
		Assert.NotNull(StartAppWrapper.showing);

		// The first Escape should only hide the showing ad; the second, with no ad left, is
		// expected to end with a "Quit" line.
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Null(StartAppWrapper.showing);
		Assert.DoesNotContain("Quit", Engine.Output);

		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Quit", Engine.Output.Last());
	}

	[Theory]
	[InlineData(typeof(TouchAccelerator), 1)]
	[InlineData(typeof(velocidade), -1)]
	public void a_touch_held_from_the_speed_pad_grows_speedupcar_and_pushes_the_car_until_it_ends(Type pedal, int direction)
	{
		// The pad covers 0..100 on both axes, so touches at (50, 50) land on it and touches at
		// (300, 300) miss it.
		Make("speed", "Untagged", 0, 0, typeof(GUITexture)).GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		Rigidbody car = Make("carro", "Untagged", 0, 0, typeof(Rigidbody)).rigidbody;
		dynamic script = Script(pedal, "pedal");

		Engine.Touch(1, 300, 300, TouchPhase.Began);
		Engine.Frame();
		// A touch outside the pad must leave speedupcar at zero.
		Assert.Equal(0, (float)script.speedupcar);

		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Moved })
		{
			Engine.Touch(0, 50, 50, phase);
			Engine.Frame();
		}
		// After three frames held on the pad, speedupcar is expected at 0.06 and the car's z
		// velocity at 0.36, signed by direction (−1 for velocidade).
		Assert.Equal(0.06, (float)script.speedupcar, 4);
		Assert.Equal(direction * 0.36, car.velocity.z, 4);

		Engine.Touch(0, 50, 50, TouchPhase.Stationary);
		// Ending the other touch, which is off the pad, must not stop the push: one more held
		// frame is expected to raise z velocity from 0.36 to 0.48.
		Engine.Touch(1, 300, 300, TouchPhase.Ended);
		Engine.Frame();
		Assert.Equal(direction * 0.48, car.velocity.z, 4);

		Engine.Touch(0, 50, 50, TouchPhase.Ended);
		// Once the pad touch ends, velocity is expected to stay at 0.48 over two further frames.
		Engine.Frame(2);
		Assert.Equal(direction * 0.48, car.velocity.z, 4);
	}

	[Fact]
	public void recompensaVideo_loads_shows_and_loads_a_rewarded_video()
	{
		Script<recompensaVideo>();
		Engine.Frame();
		// The script is expected to load, show and then load again, leaving a rewarded video as
		// the loaded ad.
		Assert.Equal(new[] { "StartApp load REWARDED_VIDEO", "StartApp show REWARDED_VIDEO", "StartApp load REWARDED_VIDEO" }, Engine.Output);
		Assert.Equal(StartAppWrapper.AdMode.REWARDED_VIDEO, StartAppWrapper.loaded);
	}

	static void LevelIcons(int from, int to)
	{
		for (int fase = from; fase <= to; fase++)
		{
			Objects("fase" + fase);
			// Each level gets an object plus a "_completa" icon created with false, so
			// faseControll's job is to reveal the right icons.
			Icon("fase" + fase + "_completa", false);
		}
	}

	[Fact]
	public void faseControll_marks_the_completed_levels()
	{
		LevelIcons(1, 8);
		PlayerPrefs.SetString("fase3", "completa");
		Script<faseControll>();
		Engine.Frame();
		// With level 3 saved as completed, its plain icon hides, its completed icon shows and
		// level 4 shows, while level 4's completed icon stays hidden.
		Assert.Equal(new[] { false, true, true, false }, new[] { "fase3", "fase3_completa", "fase4", "fase4_completa" }.Select(name => Shown(Find(name))));
	}

	[Fact]
	public void faseControll2_sells_locks_for_grana_and_keeps_them_bought()
	{
		LevelIcons(9, 16);
		Cam("camera");
		for (int level = 11; level <= 16; level++)
		{
			Button("lock" + level, 100 * level, 100);
		}
		PlayerPrefs.SetString("fase10", "completa");
		PlayerPrefs.SetString("lock12", "comprada");
		// Worked case: 260 coins buys lock11 for 100, leaving 160; lock15 is then expected to stay
		// locked at 160; lock13 costs 150, leaving 10.
		PlayerPrefs.SetInt("grana", 260);
		faseControll2 levels = Script<faseControll2>();
		Engine.Frame();
		Assert.True(Shown(levels.fase10_completa));
		// lock12 is already saved as bought, so it starts unlocked.
		Assert.False(levels.lock12);

		TapAndFrame(levels.lock11);
		Assert.Equal(160, PlayerPrefs.GetInt("grana"));
		Assert.False(levels.lock11);
		Assert.Equal("comprada", PlayerPrefs.GetString("lock11"));

		TapAndFrame(levels.lock15);
		Assert.Equal(160, PlayerPrefs.GetInt("grana"));
		Assert.True(levels.lock15);

		TapAndFrame(levels.lock13);
		Assert.Equal(10, PlayerPrefs.GetInt("grana"));
		// One "dimdim" per successful purchase; the refused lock15 adds none.
		Assert.Equal(new[] { "dimdim", "dimdim" }, Sounds(levels));
	}

	static menu MenuLevel()
	{
		// The scene is registered under "menu" so it can be reloaded later; two frames after
		// loading let the scripts start before the menu is looked up.
		Engine.Level("menu", () =>
		{
			Objects("controlefase1", "controlefase2", "escolheCarros1", "fases1", "fases2", "carro1", "motoRacing", "assistir", "videoReward");
			Buttons("video", "fecharvideo", "assistir", "btcarro1", "btcarro2", "car1", "fechar", "moto", "voltar1", "fase1", "fase16");
			Script<menu>("menu");
		});
		Application.LoadLevel("menu");
		Engine.Frame(2);
		return Object.FindObjectOfType<menu>();
	}

	[Fact]
	public void menu_video_panel_pays_100_coins_two_seconds_after_watching()
	{
		menu menu = MenuLevel();
		Assert.False(menu.assistir.activeSelf || menu.motoRacing.activeSelf);
		Tap("video");
		Assert.True(menu.assistir.activeSelf);
		Tap("fecharvideo");
		Assert.False(menu.assistir.activeSelf);

		Tap("video");
		Tap("assistir");
		Assert.NotNull(Find("videoReward(Clone)"));
		Assert.False(menu.assistir.activeSelf);
		// The reward is paid exactly two seconds after watching: none at 1.9 s, 100 coins at 2.0
		// s.
		Engine.Seconds(1.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("grana"));
		Engine.Seconds(0.1f);
		Assert.Equal(100, PlayerPrefs.GetInt("grana"));
		Assert.Equal("coin", Sounds(menu).Last());
	}

	[Fact]
	public void menu_car_screens_and_the_promo_on_every_other_visit()
	{
		menu menu = MenuLevel();
		Engine.Seconds(1);
		// The "moto" preference is expected to be 1 after one second on the menu.
		Assert.Equal(1, PlayerPrefs.GetInt("moto"));
		Tap("btcarro1");
		// Each car button moves the menu to its own height: btcarro1 to y −10, btcarro2 to y −23,
		// voltar1 back to 1.
		Assert.Equal(-10, menu.transform.position.y);
		Engine.Seconds(0.5f);
		Assert.True(menu.motoRacing.activeSelf);
		Tap("fechar");
		Assert.False(menu.motoRacing.activeSelf);

		Tap("btcarro2");
		Assert.Equal(-23, menu.transform.position.y);
		Engine.Seconds(0.5f);
		Tap("moto");
		Assert.False(menu.motoRacing.activeSelf);
		Assert.Equal(Store + "com.galvevel.moto.racing.hd", Engine.Output.Last());

		Tap("voltar1");
		Assert.Equal(1, menu.transform.position.y);
		// With indiceCarro set to 2, car1 is expected to open the second car's screen at y −23.
		menu.indiceCarro = 2;
		Tap("car1");
		Assert.Equal(-23, menu.transform.position.y);

		// On a second visit to the menu the promo panel is expected to stay hidden after btcarro1,
		// the every-other-visit rule.
		Application.LoadLevel("menu");
		Engine.Frame(2);
		menu = Object.FindObjectOfType<menu>();
		Engine.Seconds(1);
		Tap("btcarro1");
		Engine.Seconds(0.5f);
		Assert.False(menu.motoRacing.activeSelf);
	}

	[Theory]
	[InlineData("fase1", "f1", 15)]
	[InlineData("fase16", "f16", 10)]
	public void menu_loads_the_level_tapped_after_its_delay(string button, string level, int frames)
	{
		menu menu = MenuLevel();
		Engine.Level(level, () => new GameObject(level + " floor"));
		Tap(button);
		Assert.Equal(new Vector3(90, 1, 10), menu.transform.position);
		// fase1 waits 15 frames and fase16 waits 10; one frame short, the target scene's object
		// must not exist yet.
		Engine.Frame(frames - 1);
		Assert.Null(Find(level + " floor"));
		Engine.Frame();
		Assert.NotNull(Find(level + " floor"));
	}

	[Fact]
	public void menu1_plays_music_spawns_the_scene_on_play_and_opens_store_pages()
	{
		Objects("criarCena");
		Buttons("play", "rating", "fechar", "moto");
		menu1 menu = Script<menu1>("menu");
		Engine.Frame();
		// Starting the menu plays the music once.
		Assert.Equal(new[] { "carParking" }, Sounds(menu));

		Tap("play");
		Assert.Equal(new Vector3(90, 1, 10), menu.transform.position);
		Assert.Null(Find("criarCena(Clone)"));
		Engine.Seconds(0.3f);
		// The scene is spawned 0.3 s after play, at the position the menu moved to.
		Assert.Equal(new Vector3(90, 1, 10), Find("criarCena(Clone)").transform.position);

		Tap("rating");
		Tap("moto");
		Tap("fechar");
		// fechar is expected to add no output line; only rating and moto open store pages.
		Assert.Equal(new[] { Store + "com.norlador.car.parking", Store + "com.elrevel.sniper.deer.hunter" }, Engine.Output);
		// Five sounds: the music plus one per tap on play, rating, moto and fechar.
		Assert.Equal(5, Sounds(menu).Length);
	}

	[Fact]
	public void intro_starts_the_engine_sound_and_loads_menu_a_second_later()
	{
		Engine.Level("menu", () => new GameObject("menu floor"));
		intro intro = Script<intro>();
		Engine.Frame();
		Assert.Equal(new[] { "ligarCarro" }, Sounds(intro));
		// At 0.98 s the menu is not loaded yet; the next frame crosses one second and loads it.
		Engine.Seconds(0.98f);
		Assert.Null(Find("menu floor"));
		Engine.Frame();
		Assert.NotNull(Find("menu floor"));
	}

	[Theory]
	[InlineData(typeof(propagandaMenor), 4f, "carracing com.galvevel.moto.racing.hd carracing2 com.elrevel.racingcar.driving.simulator", "com.elrevel.terryfire.beatup.shooting")]
	[InlineData(typeof(propagandaMenor2), 4.2f, "rallyracing com.elrevel.racingcar.driving.simulator tiro com.elrevel.swat.shooter", "com.elrevel.racingcar.driving.simulator")]
	[InlineData(typeof(propagandaMenor3), 4.2f, "terry com.galvevel.moto.racing.hd", "com.elrevel.terryfire.beatup.shooting")]
	public void the_banners_alternate_and_open_their_store_pages(Type promo, float period, string pages, string download)
	{
		// The pages string alternates a button tag and its store package, so even indexes become
		// button tags and each following word is that button's page.
		string[] tagsAndPages = pages.Split(' ');
		Objects("prop1", "prop2");
		Buttons(tagsAndPages.Where((word, i) => i % 2 == 0).ToArray());
		dynamic script = Script(promo, "promo");
		GameObject prop1 = script.prop1, prop2 = script.prop2;
		Engine.Frame();
		// The two banners swap once per period, returning to the first after two periods.
		Assert.Equal(new[] { true, false }, new[] { prop1.activeSelf, prop2.activeSelf });
		Engine.Seconds(period);
		Assert.Equal(new[] { false, true }, new[] { prop1.activeSelf, prop2.activeSelf });
		Engine.Seconds(period);
		Assert.Equal(new[] { true, false }, new[] { prop1.activeSelf, prop2.activeSelf });

		for (int i = 0; i < tagsAndPages.Length; i += 2)
		{
			Tap(tagsAndPages[i]);
			Assert.Equal(Store + tagsAndPages[i + 1], Engine.Output.Last());
		}
		script.baixarGame();
		Assert.Equal(Store + download, Engine.Output.Last());
	}

	[Fact]
	public void adsJava_shows_an_ad_on_start_and_again_a_second_after_propaganda()
	{
		adsJava ads = Script<adsJava>();
		Engine.Frame();
		// Start alone produces four lines: init, then load, show and a fresh load of an
		// interstitial.
		Assert.Equal(new[] { "StartApp init", "StartApp load INTERSTITIAL", "StartApp show INTERSTITIAL", "StartApp load INTERSTITIAL" }, Engine.Output);

		ads.StartCoroutine(ads.propaganda());
		// The coroutine waits about a second: nothing new at 0.98 s, three more lines after the
		// next frame.
		Engine.Seconds(0.98f);
		Assert.Equal(4, Engine.Output.Count);
		Engine.Frame();
		Assert.Equal(new[] { "StartApp load INTERSTITIAL", "StartApp show INTERSTITIAL", "StartApp load INTERSTITIAL" }, Engine.Output.Skip(4));
	}

	[Fact]
	public void adsPreparar_initialises_and_loads_without_showing()
	{
		Script<adsPreparar>();
		Engine.Frame();
		Assert.Equal(new[] { "StartApp init", "StartApp load INTERSTITIAL" }, Engine.Output);
		Assert.Null(StartAppWrapper.showing);
	}

	[Fact]
	public void adPress_finds_no_interstitial_before_ini_and_one_after()
	{
		Script<adPress>("early");
		Engine.Frame();
		// Before ini runs, adPress is expected to report no interstitial.
		Assert.Equal(new[] { "Presage interstitial not found" }, Engine.Output);

		Script<ini>();
		Script<adPress>("late");
		Engine.Frame();
		// Skip(1) drops the earlier "not found" line, leaving ini's init followed by the late
		// adPress finding and closing an interstitial.
		Assert.Equal(new[] { "Presage init", "Presage interstitial found", "Presage interstitial closed" }, Engine.Output.Skip(1));
	}
}
