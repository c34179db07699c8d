// Every test starts from a fresh engine stand-in, fresh ad SDK stand-ins and no level loading
// under way, and builds the objects its level needs, as the engine would load them.
using System.Linq;
using System.Reflection;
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

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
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

	/// <summary>An object tapped by its tag: a visible collider of 1 by 1 at (x, y).</summary>
	protected static GameObject Button(string tag, float x, float y)
	{
		return Make(tag, tag, x, y, typeof(Collider), typeof(Renderer));
	}

	/// <summary>Plain objects by name: cameras for names that start with "camera", visible ones else.</summary>
	protected static void Objects(params string[] names)
	{
		foreach (string name in names)
		{
			if (name.StartsWith("camera"))
			{
				Cam(name);
			}
			else
			{
				Icon(name);
			}
		}
	}

	/// <summary>The script on an object with an audio source, its fields pointed at the level's objects
	/// of the same name, and each clip field given a clip of its name, as the scene would.</summary>
	protected static T Script<T>(string name = "script") where T : Component
	{
		return (T)Script(typeof(T), name);
	}

	protected static Component Script(System.Type type, string name)
	{
		Component script = Make(name, "Untagged", 0, 0, typeof(AudioSource)).AddComponent(type);
		foreach (FieldInfo field in type.GetFields())
		{
			GameObject found = Find(field.Name);
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, Clip(field.Name));
			}
			else if (found != null && field.FieldType == typeof(GameObject))
			{
				field.SetValue(script, found);
			}
			else if (found != null && typeof(Component).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, found.GetComponent(field.FieldType));
			}
		}
		return script;
	}

	/// <summary>The names of the clips the object has played, in order.</summary>
	protected static string[] Sounds(Component script)
	{
		return script.audio.Played.Select(clip => clip == null ? "own clip" : clip.name).ToArray();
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
