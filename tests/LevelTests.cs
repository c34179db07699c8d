/*
 * Drives the game's level scripts through Engine. Each test builds the objects a script's fields
 * are named after and attaches the script with Script. It then runs frames or seconds, taps
 * colliders or fires triggers. Finally it checks active and visible state, saved preferences, the
 * sounds played and camera positions. HudLevel registers level f1 with a builder that counts its
 * runs, so a replay shows up as a second build. Thirty digit icons, c, d and u for hundreds, tens
 * and units, let ShownDigits read a displayed number back as text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : EngineTest
{
	/// <summary>
	/// How many times the f1 builder has run: the load in HudLevel makes it 1, and a replay makes
	/// it 2.
	/// </summary>
	int built;

	static void Tap(string button)
	{
		// The object is looked up by name, so Find must still reach it when it is tapped; the tap
		// lands on its position, and a frame runs so scripts can act on it.
		TapAndFrame(Find(button));
	}

	static bool Active(string name)
	{
		// An object counts as active only while Find can still reach it by name.
		return Find(name) != null;
	}

	/// <summary>Level f1 with three cameras, their switches, the controls and the HUD's buttons, loaded and started.</summary>
	T HudLevel<T>() where T : Component
	{
		Engine.Level("f1", () =>
		{
			built++;
			Objects("camera1", "camera2", "camera3", "pcam1", "pcam2", "pcam3", "volante", "freio", "acelerador", "bz", "criarCena");
			string[] buttons = { "pause", "back", "replay", "menu", "next", "cam" };
			for (int i = 0; i < buttons.Length; i++)
			{
				// The buttons sit 100 apart along x at y 100, so with 1 by 1 colliders each tap
				// hits only one of them.
				Button(buttons[i], 100 * i, 100);
			}
			// proximaFase is set by reflection because T may be Hud or HudEspecial; f2 is the
			// level that a tap on next later loads.
			typeof(T).GetField("proximaFase").SetValue(Script<T>("hud"), "f2");
			// Only camera1 starts active, so any other camera found active later was switched on
			// by the script.
			Find("camera2").SetActive(false);
			Find("camera3").SetActive(false);
		});
		Engine.Level("f2", () => new GameObject("f2 floor"));
		Application.LoadLevel("f1");
		// Application.LoadLevel only marks the level as pending, so frames must run before the HUD
		// exists to be found.
		Engine.Frame(2);
		return Object.FindObjectOfType<T>();
	}

	static void DigitObjects(bool shown)
	{
		foreach (string place in new[] { "c", "d", "u" })
		{
			for (int digit = 0; digit < 10; digit++)
			{
				Icon(place + digit, shown);
			}
		}
	}

	static string ShownDigits()
	{
		// Index i names place "cdu"[i / 10] and digit i % 10, so i = 17 gives d7; hidden icons are
		// dropped, and an all-hidden set gives the empty string.
		return string.Join(" ", Enumerable.Range(0, 30).Select(i => "cdu"[i / 10] + "" + i % 10).Where(name => Shown(Find(name))));
	}

	[Fact]
	public void Hud_pause_back_cam_menu_replay_and_next()
	{
		Hud hud = HudLevel<Hud>();
		// Pause moves camera1 to x 47.81108, removes the three controls and plays select1 and then
		// musicaMenu.
		Tap("pause");
		Assert.Equal(47.81108f, Find("camera1").transform.position.x);
		Assert.False(Active("volante") || Active("freio") || Active("acelerador"));
		Assert.Equal(new[] { "select1", "musicaMenu" }, Sounds(hud));

		// Starting the audio by hand lets the next checks show that back stops it.
		hud.audio.Play();
		Tap("back");
		Assert.Equal(0, Find("camera1").transform.position.x);
		Assert.True(Active("volante") && Active("freio") && Active("acelerador"));
		Assert.False(hud.audio.isPlaying);

		// The cameras are read from the HUD's fields because a deactivated camera can no longer be
		// reached with Find.
		GameObject camera1 = hud.camera1, camera2 = hud.camera2, camera3 = hud.camera3;
		Tap("cam");
		Assert.Equal(new[] { false, true, false }, new[] { camera1.activeSelf, camera2.activeSelf, camera3.activeSelf });
		Assert.False(Shown(hud.pcam1));
		// A second tap right away is ignored: camera3 stays off, and after 0.5 s the index still
		// names camera2.
		Tap("cam");
		Assert.False(camera3.activeSelf);
		Engine.Seconds(0.5f);
		Assert.Equal(2, hud.cameraIndice);
		Tap("cam");
		Assert.Equal(new[] { false, false, true }, new[] { camera1.activeSelf, camera2.activeSelf, camera3.activeSelf });
		Engine.Seconds(0.5f);
		// From camera3 the next switch wraps round to camera1, which has index 1.
		Tap("cam");
		Assert.Equal(new[] { true, false, false }, new[] { camera1.activeSelf, camera2.activeSelf, camera3.activeSelf });
		Engine.Seconds(0.5f);
		Assert.Equal(1, hud.cameraIndice);
		// Of three taps in a row only the first switches, so the index ends at 2.
		Tap("cam");
		Tap("cam");
		Tap("cam");
		Engine.Seconds(0.5f);
		Assert.Equal(2, hud.cameraIndice);

		// Menu sets camera1 to a fixed position and places a copy of criarCena, named with the
		// (Clone) suffix.
		Tap("menu");
		Assert.Equal(new Vector3(46.96041f, 8.120003f, -26.50578f), camera1.transform.position);
		Assert.NotNull(Find("criarCena(Clone)"));

		// Replay builds f1 again and destroys the old HUD, which then compares as false; a frame
		// lets the new level start before next loads f2.
		Tap("replay");
		Assert.Equal(2, built);
		Assert.False(hud);
		Engine.Frame();
		Tap("next");
		Assert.NotNull(Find("f2 floor"));
	}

	[Fact]
	public void HudEspecial_switches_to_camera_2_on_start_and_stores_seguir_on_pause_and_back()
	{
		HudEspecial hud = HudLevel<HudEspecial>();
		GameObject camera1 = hud.camera1, bz = hud.bz;
		// On start HudEspecial switches from camera1 to camera2.
		Assert.False(camera1.activeSelf);
		Assert.True(hud.camera2.activeSelf);
		Tap("cam");
		Tap("cam");
		Engine.Seconds(0.5f);
		Assert.Equal(2, hud.cameraIndice);

		// Pause saves seguir as "nao", hides bz and moves camera1 to a fixed point; back saves
		// "sim" and undoes the rest.
		Tap("pause");
		Assert.Equal("nao", PlayerPrefs.GetString("seguir"));
		Assert.False(bz.activeSelf);
		Assert.Equal(new Vector3(47.81108f, 5, 0.56f), camera1.transform.position);

		Tap("back");
		Assert.Equal("sim", PlayerPrefs.GetString("seguir"));
		Assert.True(bz.activeSelf);
		Assert.Equal(0, camera1.transform.position.x);
	}

	[Fact]
	public void MensagemTela_shows_the_message_after_0_3_s_and_a_tap_on_x_closes_it()
	{
		Objects("camera", "freio", "acelerador", "mensagem", "fundo");
		Button("x", 50, 50);
		// The message, its background and its close button start hidden, so that their being shown
		// by the script can be seen.
		foreach (string name in new[] { "mensagem", "fundo", "x" })
		{
			Find(name).renderer.enabled = false;
		}
		MensagemTela message = Script<MensagemTela>("message");

		// At 0.28 s nothing has changed; two more frames pass the 0.3 s mark, which removes the
		// brake and accelerator and shows all three parts.
		Engine.Seconds(0.28f);
		Assert.True(Active("freio"));
		Assert.False(Shown(Find("mensagem")));
		Engine.Frame(2);
		Assert.False(Active("freio") || Active("acelerador"));
		Assert.True(Shown(Find("mensagem")) && Shown(Find("fundo")) && Shown(Find("x")));

		// Closing plays select, brings the controls back and deactivates the script's own object.
		Tap("x");
		Assert.Equal(new[] { "select" }, Sounds(message));
		Assert.True(Active("freio") && Active("acelerador"));
		Assert.False(message.gameObject.activeSelf);
	}

	[Fact]
	public void colisao_takes_a_life_a_hit_and_ends_the_run_once_at_the_third()
	{
		Objects("vidaTexture3", "vidaTexture2", "vidaTexture1", "volante", "freio", "acelerador", "camera1", "camera2", "camera3");
		// Only the third life icon starts shown, as it is at full lives.
		Find("vidaTexture2").renderer.enabled = false;
		Find("vidaTexture1").renderer.enabled = false;
		colisao hits = Script<colisao>("car");
		GameObject car = hits.gameObject, otherCar = Button("carro", 500, 500), barrier = Button("barreira", 600, 500);
		// A frame runs the scripts' Start before any collision.
		Engine.Frame();

		// The barrier costs a life just as a car does, but with its own sound; each hit hides the
		// current life icon and shows the next lower one.
		Engine.Trigger(car, barrier);
		Assert.Equal(2, hits.vida);
		Assert.Equal(3, PlayerPrefs.GetInt("vidas"));
		Assert.False(Shown(hits.vidaTexture3));
		Assert.True(Shown(hits.vidaTexture2));

		Engine.Trigger(car, otherCar);
		Assert.Equal(1, PlayerPrefs.GetInt("vidas"));
		Assert.False(Shown(hits.vidaTexture2));
		Assert.True(Shown(hits.vidaTexture1));

		// The third hit ends the run at once, switching to camera1 and removing the controls; the
		// perdeu sound and camera1's move to x 135.802 come a second later.
		Engine.Trigger(car, otherCar);
		Assert.Equal(new[] { true, false, false }, new[] { hits.camera1.activeSelf, hits.camera2.activeSelf, hits.camera3.activeSelf });
		Assert.False(hits.volante.activeSelf || hits.freio.activeSelf || hits.acelerador.activeSelf);
		Assert.DoesNotContain("perdeu", Sounds(hits));
		Engine.Seconds(1);
		Assert.Equal(135.802f, hits.camera1.transform.position.x);

		// A fourth hit still sounds a crash, but perdeu is heard only once.
		Engine.Trigger(car, otherCar);
		Engine.Seconds(1);
		Assert.Equal(new[] { "barreiraCrash", "crash", "crash", "perdeu", "crash" }, Sounds(hits));
	}

	[Fact]
	public void colisaoespecial_ends_at_fim_whatever_the_lives_and_brakes_to_a_stop_after_rampa()
	{
		Objects("vidaTexture3", "vidaTexture2", "vidaTexture1", "freio", "acelerador", "camera1", "camera2", "camera3", "hudEspecial");
		colisaoespecial hits = Script<colisaoespecial>("car");
		Rigidbody body = hits.gameObject.AddComponent<Rigidbody>();
		// A forward speed gives the braking after rampa something to stop.
		body.velocity = new Vector3(0, 0, 5);
		Engine.Frame();

		// fim ends the run with all three lives left; a second later the special HUD is off and
		// seguir is "nao".
		Engine.Trigger(hits.gameObject, Button("fim", 500, 500));
		Assert.Equal(3, hits.vida);
		Assert.True(hits.camera1.activeSelf);
		Assert.False(hits.camera2.activeSelf || hits.freio.activeSelf || hits.acelerador.activeSelf);
		Engine.Seconds(1);
		Assert.False(hits.hudEspecial.activeSelf);
		Assert.Equal("nao", PlayerPrefs.GetString("seguir"));
		Assert.Equal(new Vector3(135.802f, 8.061324f, 0.2438211f), hits.camera1.transform.position);

		// After rampa, drag stays 0 for a second and reaches about 7.7 after 110 more frames. Half
		// a second later it is back to 0, with the car stopped.
		Engine.Trigger(hits.gameObject, Button("rampa", 600, 500));
		Engine.Seconds(1);
		Assert.Equal(0, body.drag);
		Engine.Frame(110);
		Assert.Equal(7.7, body.drag, 3);
		Engine.Seconds(0.5f);
		Assert.Equal(0, body.drag);
		Assert.Equal(new Vector3(0, 0, 0), body.velocity);
	}

	/// <summary>A car with the parking script for that level, started, touching the spot.</summary>
	static T Park<T>(int fase) where T : Component
	{
		// contador starts inactive so that its being switched on after parking can be seen.
		Objects("freio", "acelerador", "volante", "contador", "camera1", "camera2", "camera3", "timeCount", "rodasCollider", "hudEspecial");
		T spot = Script<T>("carro");
		spot.gameObject.AddComponent<Rigidbody>();
		// faseAtual is set by reflection because three script types share the field; it picks
		// which level key is saved.
		typeof(T).GetField("faseAtual").SetValue(spot, fase);
		Find("contador").SetActive(false);
		// The frame starts the script before the car touches the spot.
		Engine.Frame();
		Engine.Trigger(spot.gameObject, Button("vaga", 500, 500));
		return spot;
	}

	[Fact]
	public void detetorVaga_parks_once_and_saves_its_level()
	{
		detetorVaga spot = Park<detetorVaga>(1);
		Assert.Equal("true", PlayerPrefs.GetString("score_ativar"));
		Assert.True(spot.carro.rigidbody.isKinematic);
		Assert.False(spot.volante.activeSelf || spot.freio.activeSelf || spot.acelerador.activeSelf);
		Assert.Equal(new[] { true, false, false }, new[] { spot.camera1.activeSelf, spot.camera2.activeSelf, spot.camera3.activeSelf });
		// A second touch of the spot must not park again; the sounds checked below still hold a
		// single coin.
		Engine.Trigger(spot.gameObject, Find("vaga"));

		Engine.Seconds(0.2f);
		Assert.True(spot.contador.activeSelf);
		Assert.False(spot.rodasCollider.activeSelf);
		// 0.2 s after parking, the counter is on, the wheel collider is off and fase1 is saved as
		// completa.
		Assert.Equal("completa", PlayerPrefs.GetString("fase1"));
		Engine.Seconds(1.1f);
		// "own clip" is the AudioSource played with its own clip, followed by coin once; by 1.3 s
		// camera1 has moved.
		Assert.Equal(new[] { "own clip", "coin" }, Sounds(spot));
		Assert.Equal(87.25579f, spot.camera1.transform.position.x);
	}

	[Fact]
	public void detectorVaga2_stops_the_timer_and_saves_levels_9_to_16()
	{
		detectorVaga2 spot = Park<detectorVaga2>(16);
		// detectorVaga2 turns the timer off at the moment of parking.
		Assert.False(spot.timeCount.activeSelf);
		Engine.Seconds(0.2f);
		Assert.Equal("completa", PlayerPrefs.GetString("fase16"));
	}

	[Fact]
	public void detetorVagaEspecial_hides_its_hud_and_saves_no_level_it_does_not_list()
	{
		detetorVagaEspecial spot = Park<detetorVagaEspecial>(9);
		Assert.False(spot.hudEspecial.activeSelf || spot.rodasCollider.activeSelf);
		Engine.Seconds(1.5f);
		Assert.True(spot.contador.activeSelf);
		// fase9 reads "", the value of a key never set, so no level 9 entry was saved.
		Assert.Equal("", PlayerPrefs.GetString("fase9"));
		Assert.Equal("nao", PlayerPrefs.GetString("seguir"));
		Assert.Equal(new Vector3(87.25579f, 8.05905f, 0.4412737f), spot.camera1.transform.position);
	}

	[Theory]
	[InlineData("true", 170, "c1 d5 u0")]
	[InlineData("false", 20, "")]
	public void score_ativar_credits_lives_times_valorVida_and_shows_it_only_when_flagged(string flag, int grana, string digits)
	{
		// Worked case: 3 lives × valorVida 50 = 150 credited and 20 + 150 = 170 saved, yet the
		// digits show the credit 150, not the total. With the flag "false", nothing is credited
		// and every digit icon is hidden.
		DigitObjects(true);
		PlayerPrefs.SetString("score_ativar", flag);
		PlayerPrefs.SetInt("vidas", 3);
		PlayerPrefs.SetInt("grana", 20);
		Script<score_ativar>("contador").valorVida = 50;
		Engine.Frame();
		Assert.Equal(grana, PlayerPrefs.GetInt("grana"));
		Assert.Equal(digits, ShownDigits());
	}

	[Fact]
	public void dinheiro_shows_grana_as_three_digits_every_step()
	{
		// Each frame redraws from grana, so the change to 150 shows on the next frame.
		DigitObjects(true);
		PlayerPrefs.SetInt("grana", 372);
		Script<dinheiro>("dinheiro");
		Engine.Frame();
		Assert.Equal("c3 d7 u2", ShownDigits());
		PlayerPrefs.SetInt("grana", 150);
		Engine.Frame();
		Assert.Equal("c1 d5 u0", ShownDigits());
	}

	[Fact]
	public void timerCount_counts_down_each_second_and_at_zero_hud2_ends_the_run_once()
	{
		// The digits start hidden, so the 003 seen after the first frame was drawn by timerCount.
		DigitObjects(false);
		Objects("camera1", "camera2", "camera3", "pcam1", "pcam2", "pcam3", "volante", "freio", "acelerador");
		timerCount timer = Script<timerCount>("timer");
		timer.resultado = 3;
		hud2 hud = Script<hud2>("hud");
		// The first frame saves tempo as "nao" and shows the 3 seconds left.
		Engine.Frame();
		Assert.Equal("nao", PlayerPrefs.GetString("tempo"));
		Assert.Equal("c0 d0 u3", ShownDigits());

		Engine.Seconds(1);
		Engine.Frame();
		Assert.Equal("c0 d0 u2", ShownDigits());
		Assert.Equal(0, hud.camera1.transform.position.x);

		// At zero, tempo becomes "fim" and hud2 ends the run with camera1 at x 135.802; perdeu
		// plays a second later, once.
		Engine.Seconds(2);
		Assert.Equal("fim", PlayerPrefs.GetString("tempo"));
		Assert.Equal("c0 d0 u0", ShownDigits());
		Assert.Equal(new[] { true, false, false }, new[] { hud.camera1.activeSelf, hud.camera2.activeSelf, hud.camera3.activeSelf });
		Assert.False(hud.volante.activeSelf || hud.freio.activeSelf || hud.acelerador.activeSelf);
		Assert.Equal(135.802f, hud.camera1.transform.position.x);
		Engine.Seconds(1);
		Assert.Equal(new[] { "perdeu" }, Sounds(hud));
	}

	[Fact]
	public void the_front_wheels_follow_the_dragged_wheel_within_0_7()
	{
		Make("volante").AddComponent<controle2>();
		Make("wheel_FR", "Untagged", 0, 0, typeof(WheelCollider));
		Make("wheel_FL", "Untagged", 0, 0, typeof(WheelCollider));
		Make("rodaFR").transform.rotation = new Quaternion(0, 0.1f, 0, 0.995f);
		Make("rodaFL");
		carro car = Script<carro>("carro");
		Engine.Frame();

		// Dragging the wheel: the mouse is held for one frame while Mouse X reads -20.
		Engine.Hold(true);
		Engine.Axis("Mouse X", -20);
		Engine.Frame();
		Engine.Hold(false);
		Engine.Frame();
		// One frame of drag gives sin 10° ≈ 0.1736, so each wheel's y is 0.1 − 0.1736 ≈ −0.0736.
		Assert.Equal(Math.Sin(Math.PI / 18), Find("volante").GetComponent<controle2>().GetAngle(), 4);
		Assert.All(new[] { "wheel_FR", "wheel_FL", "rodaFR", "rodaFL" }, name => Assert.Equal(0.1 - Math.Sin(Math.PI / 18), Find(name).transform.rotation.y, 4));

		Engine.Hold(true);
		// Four more frames of holding push the wheel's value past 0.7, yet the wheels stop at 0.1
		// − sin 40° ≈ −0.543.
		Engine.Frame(4);
		Engine.Hold(false);
		Engine.Frame();
		Assert.True(Find("volante").GetComponent<controle2>().GetAngle() > 0.7f);
		Assert.All(new[] { "wheel_FR", "wheel_FL", "rodaFR", "rodaFL" }, name => Assert.Equal(0.1 - Math.Sin(Math.PI * 40 / 180), Find(name).transform.rotation.y, 4));
	}

	[Fact]
	public void testeCarro_drives_the_wheels_from_the_axes_and_testeBotao_pushes_on_taps()
	{
		foreach (string wheel in new[] { "wheel_FR", "wheel_FL", "wheel_RR", "wheel_RL" })
		{
			Make(wheel, "Untagged", 0, 0, typeof(WheelCollider));
		}
		testeCarro drive = Script<testeCarro>("drive");
		Engine.Axis("Vertical", 1);
		Engine.Axis("Horizontal", -0.5f);
		Engine.Frame();
		// With Vertical 1 and Horizontal -0.5, the rear wheels get torque 50 and the front wheels
		// steer -5.
		Assert.Equal(new[] { 50f, 50f, -5f, -5f }, new[] { drive.wheel_RL.motorTorque, drive.wheel_RR.motorTorque, drive.wheel_FL.steerAngle, drive.wheel_FR.steerAngle });

		Rigidbody body = Make("carro", "Untagged", 0, 0, typeof(Rigidbody)).rigidbody;
		Cam("camera");
		Button("pedal", 10, 10);
		Button("re", 30, 10);
		Script<testeBotao>("buttons");
		// A tap on pedal sets the car's z speed to -0.7; two taps on re bring it to +0.7.
		Tap("pedal");
		Assert.Equal(-0.7, body.velocity.z, 4);
		Tap("re");
		Tap("re");
		Assert.Equal(0.7, body.velocity.z, 4);
	}

	[Fact]
	public void desabilitar_destroys_carcaca_and_hides_the_prefab_holder()
	{
		GameObject carcaca = Make("carcaca"), holder = Make("ScenePrefabHolder1");
		Script<desabilitar>();
		Engine.Frame();
		// A destroyed object compares as false.
		Assert.False(carcaca);
		Assert.False(holder.activeSelf);
	}

	[Fact]
	public void inicio_shows_inter_at_once_and_ads_0_2_s_later()
	{
		Objects("inter", "ads");
		inicio start = Script<inicio>();
		start.inter.SetActive(false);
		start.ads.SetActive(false);
		Engine.Frame();
		// inter is switched on in the first frame, ads only 0.2 s later.
		Assert.True(start.inter.activeSelf);
		Assert.False(start.ads.activeSelf);
		Engine.Seconds(0.2f);
		Assert.True(start.ads.activeSelf);
	}

	[Fact]
	public void naoDestruir_is_kept_across_a_level_load()
	{
		GameObject kept = Make("music"), other = Make("floor");
		kept.AddComponent<naoDestruir>();
		// Loading another level destroys floor but not the object carrying naoDestruir.
		Application.LoadLevel("menu");
		Engine.Frame();
		Assert.True(kept);
		Assert.False(other);
	}

	[Fact]
	public void rotate_turns_40_degrees_a_second_about_y()
	{
		rotate spinner = Script<rotate>();
		Engine.Seconds(1);
		Quaternion r = spinner.transform.rotation;
		// For a turn by θ about y, y = sin(θ/2) and w = cos(θ/2), so 2·atan2(y, w) gives θ, which
		// is 40° after one second.
		Assert.Equal(40, 2 * Math.Atan2(r.y, r.w) * 180 / Math.PI, 3);
		// x + z near 0 checks that the turn stays about y.
		Assert.Equal(0, r.x + r.z, 5);
	}
}
