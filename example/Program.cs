// Plays the engine's part for one level, "f1": builds its objects in code as the scene would hold
// them, runs frames, delivers a barrier hit and then the parking spot, and prints what a player
// would see.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Creates a scene object and adds each listed component in order. MonoBehaviours get Awake and
	/// OnEnable as they are added, because the new object is active.
	/// </summary>
	static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>
	/// Builder registered for level f1. Engine calls it when that level loads, and it fills each
	/// script's public fields by hand.
	/// </summary>
	static void BuildF1()
	{
		GameObject camera1 = Make("camera1", typeof(Camera));
		// Camera.main returns only an active, enabled camera with this tag.
		camera1.tag = "MainCamera";
		GameObject camera2 = Make("camera2", typeof(Camera));
		GameObject camera3 = Make("camera3", typeof(Camera));
		GameObject volante = Make("volante", typeof(controle2));
		GameObject freio = Make("freio");
		GameObject acelerador = Make("acelerador");

		GameObject contador = Make("contador", typeof(score_ativar));
		score_ativar score = contador.GetComponent<score_ativar>();
		score.valorVida = 50;
		foreach (string place in new[] { "c", "d", "u" })
		{
			for (int digit = 0; digit < 10; digit++)
			{
				// Sets score_ativar's public fields c0 to c9, d0 to d9 and u0 to u9 by name. Each
				// digit object has a Renderer so Digits can read whether it is shown. A wrong
				// field name makes GetField return null and SetValue throw.
				typeof(score_ativar).GetField(place + digit).SetValue(score, Make(place + digit, typeof(Renderer)));
			}
		}
		// Deactivated after its fields are set: its script has already had Awake, but gets no
		// Start or Update until something activates contador.
		contador.SetActive(false);

		GameObject car = Make("car", typeof(Rigidbody), typeof(AudioSource), typeof(Collider), typeof(colisao), typeof(detetorVaga));
		colisao hits = car.GetComponent<colisao>();
		hits.vidaTexture3 = Make("vida3", typeof(Renderer));
		hits.vidaTexture2 = Make("vida2", typeof(Renderer));
		hits.vidaTexture1 = Make("vida1", typeof(Renderer));
		// Only vida3 starts visible, so the printout shows which icons the hit toggles.
		hits.vidaTexture2.renderer.enabled = false;
		hits.vidaTexture1.renderer.enabled = false;
		hits.barreiraCrash = new AudioClip { name = "barreiraCrash" };
		hits.volante = volante;
		hits.freio = freio;
		hits.acelerador = acelerador;
		hits.camera1 = camera1;
		hits.camera2 = camera2;
		hits.camera3 = camera3;

		detetorVaga spot = car.GetComponent<detetorVaga>();
		spot.faseAtual = 1;
		spot.volante = volante;
		spot.freio = freio;
		spot.acelerador = acelerador;
		spot.contador = contador;
		spot.camera1 = camera1;
		spot.camera2 = camera2;
		spot.camera3 = camera3;
		spot.rodasCollider = Make("rodasCollider");
		spot.carro = car;
		spot.coin = new AudioClip { name = "coin" };

		Make("barreira", typeof(Collider)).tag = "barreira";
		Make("vaga", typeof(Collider)).tag = "vaga";
	}

	/// <summary>
	/// Reads the counter as text. For c, then d, then u, it appends each digit whose renderer is
	/// enabled, so c0, d5 and u0 shown gives "050"; a place with no digit shown adds nothing.
	/// </summary>
	static string Digits()
	{
		string shown = "";
		foreach (string place in new[] { "c", "d", "u" })
		{
			for (int digit = 0; digit < 10; digit++)
			{
				// GameObject.Find sees only live objects, so every digit object must still exist
				// and be active here.
				if (GameObject.Find(place + digit).renderer.enabled)
				{
					shown += digit;
				}
			}
		}
		return shown;
	}

	static void Main()
	{
		Engine.Level("f1", BuildF1);
		Application.LoadLevel("f1");
		// Start runs only inside a frame, so these frames let the level's scripts start before any
		// trigger is delivered.
		Engine.Frame(2);
		GameObject car = GameObject.Find("car");
		colisao hits = car.GetComponent<colisao>();

		// OnTriggerEnter is called right away, outside any frame; the following frame lets Update
		// and coroutines react to it.
		Engine.Trigger(car, GameObject.Find("barreira"));
		Engine.Frame();
		Console.WriteLine("Barrier hit: lives left " + hits.vida + ", icons shown: 3 " + hits.vidaTexture3.renderer.enabled + ", 2 " + hits.vidaTexture2.renderer.enabled);

		Engine.Trigger(car, GameObject.Find("vaga"));
		// 2 seconds at 0.02 s per frame is 100 frames, so a WaitForSeconds of up to 2 s begun
		// during the trigger call has ended before the prints.
		Engine.Seconds(2);
		Console.WriteLine("Parked: fase1 is \"" + PlayerPrefs.GetString("fase1") + "\", car kinematic " + car.rigidbody.isKinematic + ", wheel shown " + hits.volante.activeSelf);
		Console.WriteLine("Coins credited to grana: " + PlayerPrefs.GetInt("grana") + " (stored lives " + PlayerPrefs.GetInt("vidas") + " x 50), digits shown: " + Digits());
		// A null entry comes from AudioSource.Play, which records the source's own clip; the car's
		// clip is never set.
		Console.WriteLine("Camera 1 moved to x " + hits.camera1.transform.position.x + ", sounds played: " + string.Join(", ", car.audio.Played.ConvertAll(clip => clip == null ? "the car's own" : clip.name)));
	}
}
