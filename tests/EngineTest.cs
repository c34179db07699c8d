// Every test starts from a fresh engine stand-in, fresh ad SDK stand-ins and no level loading
// under way, and builds the objects its level needs, as the engine would load them.
using StartApp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
		SceneLoad.LoadingIsDone = true;
		StartAppWrapper.initialised = false;
		StartAppWrapper.loaded = null;
		StartAppWrapper.showing = null;
		WPresage.initialised = false;
	}

	/// <summary>An object in the level at (x, y), with a tag and the given components.</summary>
	protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, params System.Type[] components)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 10);
		foreach (System.Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	/// <summary>An object tapped by its tag: a collider of 1 by 1 at (x, y).</summary>
	protected static GameObject Button(string tag, float x, float y)
	{
		return Make(tag, tag, x, y, typeof(Collider));
	}

	/// <summary>A camera object that Camera.main can pick.</summary>
	protected static GameObject Cam(string name)
	{
		return Make(name, "MainCamera", 0, 0, typeof(Camera));
	}

	/// <summary>A plain visible object, as the icons and digits are.</summary>
	protected static GameObject Icon(string name, bool shown = true)
	{
		GameObject go = Make(name, "Untagged", 0, 0, typeof(Renderer));
		go.renderer.enabled = shown;
		return go;
	}

	protected static bool Shown(GameObject go)
	{
		return go.renderer.enabled;
	}

	protected static void TapAndFrame(GameObject button)
	{
		Engine.Tap(button.transform.position.x, button.transform.position.y);
		Engine.Frame();
	}

	protected static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	protected static Texture2D Tex(string name)
	{
		return new Texture2D { name = name };
	}
}
