// Stand-in for the Unity engine (not Unity itself): the static services the game's scripts call
// (level loading, resources, input, raycasts, time, screen, log, saved preferences, immediate-mode
// GUI) and the yield instructions of coroutines. The host sets their state through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = Engine.LevelIndex(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return LoadLevelAsync(Engine.LevelIndex(levelName));
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation operation = new AsyncOperation { level = index };
			Engine.operations.Add(operation);
			return operation;
		}

		public static void OpenURL(string url)
		{
			// This stub only writes a line to the output; Unity opens the address instead.
			Engine.Write("OpenURL " + url);
		}

		public static void Quit()
		{
			// This stub only writes a line; Unity's Application.Quit closes the player.
			Engine.Write("Quit");
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			GameObject found;
			return Engine.resources.TryGetValue(path, out found) ? found as T : null;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host for the coming frame; down and up states and touches last that frame.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static bool mouseHeld;
		internal static bool keyDown;
		internal static Vector3 position;
		internal static readonly List<Touch> current = new List<Touch>();
		internal static readonly List<KeyCode> keysUp = new List<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool anyKeyDown { get { return keyDown || mouseDown; } }
		public static Vector3 mousePosition { get { return position; } }
		public static Touch[] touches { get { return current.ToArray(); } }

		public static bool GetMouseButtonDown(int button)
		{
			// Any button but 0 gives false in this stub, unlike Unity, which also reports the
			// right and middle buttons.
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && (mouseDown || mouseHeld);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box the ray passes through, going along +z.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (!Engine.Live(go) || ReferenceEquals(c, null))
				{
					continue;
				}
				Vector3 p = c.transform.position;
				// Only ray.origin is read, so the ray's direction is ignored here, unlike Unity,
				// which casts along it.
				float distance = p.z - c.size.z / 2 - ray.origin.z;
				bool inside = System.Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= c.size.y / 2;
				if (inside && distance + c.size.z >= 0 && (!hit || distance < hitInfo.distance))
				{
					hit = true;
					hitInfo.transform = c.transform;
					hitInfo.distance = distance;
				}
			}
			return hit;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write(message + "");
		}

		public static void LogError(object message)
		{
			Engine.Write("Error: " + message);
		}
	}

	/// <summary>Kept in memory; an unset key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public enum ScaleMode { StretchToFill }

	public enum TextAnchor { MiddleCenter }

	public enum FontStyle { Normal, Bold }

	public sealed class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public FontStyle fontStyle;
	}

	/// <summary>Records what is drawn in Engine.Drawn; rects are in screen pixels, y from the top.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly Stack<Vector2> groups = new Stack<Vector2>();
		internal static Vector2 offset;

		static Rect Place(string kind, Rect position, string text, float size)
		{
			Rect placed = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Engine.Drawn.Add(new Drawing(kind, placed, text, size));
			return placed;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Place("texture", position, image.name, 0);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			// The scale mode is ignored in this stub; Unity fits the image by it.
			DrawTexture(position, image);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Place("label", position, text, 0);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			// The style is ignored in this stub, unlike Unity, which draws with its font size,
			// alignment and font style.
			Label(position, text);
		}

		/// <summary>True when the mouse went down inside the button this frame.</summary>
		public static bool Button(Rect position, string text)
		{
			// This stub answers on the press, whereas Unity reports the click when the mouse is
			// released over the button.
			Rect placed = Place("button", position, text, 0);
			return Input.mouseDown && placed.Contains(new Vector2(Input.position.x, Screen.height - Input.position.y));
		}

		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			Place("scrollbar", position, null, size);
			// This stub returns the value unchanged, so the bar never moves, unlike Unity's
			// scrollbar, which the user can drag.
			return value;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Progress rises to 0.9 and waits there until allowSceneActivation; then the level loads.</summary>
	public sealed class AsyncOperation : YieldInstruction
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;
	}
}
