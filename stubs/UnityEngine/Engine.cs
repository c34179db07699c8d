// Stand-in for the Unity engine (not Unity itself): the host's side. The example or a test plays
// the engine through this class: it runs frames, registers level builders and Resources prefabs,
// sets the input of the coming frame, delivers OnTriggerEnter and resets everything between tests.
// The frame loop calls the scripts' messages by name, runs coroutines and changes levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>One GUI call of the last OnGUI pass.</summary>
	public readonly record struct Drawing(string Kind, Rect Rect, string Text, float Size);

	public static class Engine
	{
		/// <summary>Every line written to standard output: logs, OpenURL and Quit.</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<Drawing> Drawn = new List<Drawing>();

		internal const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
		internal static int? pendingLevel;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<string> levels = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frame;

		static Engine()
		{
			Reset();
		}

		/// <summary>Forgets every object, level, prefab, preference, input and record; time starts again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			resources.Clear();
			operations.Clear();
			levels.Clear();
			builders.Clear();
			pendingLevel = null;
			Application.loadedLevel = 0;
			frame = 0;
			Time.time = 0;
			Screen.width = 1920;
			Screen.height = 1080;
			PlayerPrefs.values.Clear();
			Input.mouseHeld = false;
			Input.axes.Clear();
			ClearInput();
			GUI.skin = null;
			GUI.groups.Clear();
			GUI.offset = new Vector2();
			Output.Clear();
			Drawn.Clear();
		}

		/// <summary>Registers the code that creates a level's objects, as the engine loads a scene; its index is the order of registration.</summary>
		public static void Level(string name, Action build)
		{
			LevelIndex(name);
			builders[name] = build;
		}

		/// <summary>A prefab that Resources.Load finds at the path, named after the path's last part.</summary>
		public static GameObject Prefab(string path)
		{
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			resources[path] = prefab;
			return prefab;
		}

		/// <summary>The mouse goes down (a tap) at this screen point in the coming frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.position = new Vector3(x, y, 0);
			Input.mouseDown = true;
		}

		/// <summary>The mouse button stays held from the coming frame on, until released.</summary>
		public static void Hold(bool held)
		{
			Input.mouseHeld = held;
		}

		/// <summary>The axis keeps this value until it is set again.</summary>
		public static void Axis(string name, float value)
		{
			Input.axes[name] = value;
		}

		/// <summary>Some key goes down in the coming frame.</summary>
		public static void AnyKeyDown()
		{
			Input.keyDown = true;
		}

		public static void KeyUp(KeyCode key)
		{
			Input.keysUp.Add(key);
		}

		public static void Touch(int fingerId, float x, float y, TouchPhase phase)
		{
			Input.current.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = phase });
		}

		/// <summary>Delivers OnTriggerEnter(other's collider) to the target's scripts, as a contact would.</summary>
		public static void Trigger(GameObject target, GameObject other)
		{
			foreach (MonoBehaviour mb in Behaviours(target))
			{
				Call(mb, "OnTriggerEnter", other.GetComponent<Collider>());
			}
		}

		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				Step();
			}
		}

		public static void Seconds(float seconds)
		{
			Frame((int)Math.Ceiling(seconds / FrameTime - 0.001));
		}

		static void Step()
		{
			frame++;
			Time.time = (float)(frame * (double)FrameTime);
			RunStarts();
			Send("FixedUpdate");
			Send("Update");
			Resume(false);
			Send("LateUpdate");
			Drawn.Clear();
			Send("OnGUI");
			Resume(true);
			foreach (Object obj in doomed.ToArray())
			{
				Destroy(obj, true);
			}
			doomed.Clear();
			RunOperations();
			if (pendingLevel.HasValue)
			{
				ChangeLevel(pendingLevel.Value);
			}
			ClearInput();
		}

		static void ClearInput()
		{
			Input.mouseDown = false;
			Input.keyDown = false;
			Input.keysUp.Clear();
			Input.current.Clear();
		}

		internal static void Write(string line)
		{
			Console.WriteLine(line);
			Output.Add(line);
		}

		internal static bool Live(GameObject go)
		{
			return !go.destroyed && !go.doomed && go.active && !go.asset;
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (Live(go) && c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.doomed && !mb.destroyed)
				{
					yield return mb;
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (MonoBehaviour mb in Behaviours(go))
				{
					yield return mb;
				}
			}
		}

		/// <summary>Start runs once, before a script's first Update; scripts that Start creates start in the same pass.</summary>
		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (!mb.started)
					{
						mb.started = true;
						any = true;
						Call(mb, "Start");
					}
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started)
				{
					Call(mb, message);
				}
			}
		}

		/// <summary>Calls the most derived method of that name, whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
		static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo method = Find(mb.GetType(), name, args.Length);
			if (method == null)
			{
				return;
			}
			object result;
			try
			{
				result = method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine)
			{
				StartCoroutine(mb, routine);
			}
		}

		static MethodInfo Find(Type type, string name, int arity)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, arity), out found))
			{
				return found;
			}
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name == name && m.GetParameters().Length == arity)
					{
						found = m;
					}
				}
			}
			methods[(type, name, arity)] = found;
			return found;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !c.owner.asset && c.owner.active)
			{
				Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled)
			{
				Call(mb, "OnEnable");
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value)
			{
				return;
			}
			go.active = value;
			foreach (Component c in go.components.ToArray())
			{
				if (!value)
				{
					coroutines.ForEach(co => co.done |= ReferenceEquals(co.owner, c));
				}
				else if (c is MonoBehaviour mb && !go.asset)
				{
					Wake(mb);
				}
			}
		}

		/// <summary>A copy of the object and its components; fields pointing into the original point into the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)", true);
			copy.tag = original.tag;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> { { original, copy }, { original.transform, copy.transform } };
			copy.transform.position = position ?? original.transform.position;
			copy.transform.rotation = rotation ?? original.transform.rotation;
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					Component made = (Component)Activator.CreateInstance(c.GetType(), true);
					made.owner = copy;
					copy.components.Add(made);
					map[c] = made;
				}
			}
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						field.SetValue(map[c], CopyOf(field.GetValue(c), map));
					}
				}
			}
			copy.asset = false;
			copy.active = original.active;
			objects.Add(copy);
			foreach (Component c in copy.components.ToArray())
			{
				Added(c);
			}
			return copy;
		}

		static object CopyOf(object value, Dictionary<Object, Object> map)
		{
			Object target;
			if (value is Object obj && map.TryGetValue(obj, out target))
			{
				return target;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				return Activator.CreateInstance(value.GetType(), list);
			}
			return value is Array array ? array.Clone() : value;
		}

		/// <summary>Destroy marks the object and removes it at the end of the frame; DestroyImmediate removes it now.</summary>
		internal static void Destroy(Object obj, bool immediate)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
			{
				return;
			}
			if (!immediate)
			{
				obj.doomed = true;
				doomed.Add(obj);
				return;
			}
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				Remove((Component)obj);
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				Remove(c);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Remove(Component c)
		{
			coroutines.ForEach(co => co.done |= ReferenceEquals(co.owner, c));
			if (c is MonoBehaviour mb && mb.awoken && !c.destroyed)
			{
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.owner.components.Remove(c);
		}

		internal static int LevelIndex(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			return levels.IndexOf(name);
		}

		/// <summary>Every object not kept by DontDestroyOnLoad goes; then the level's builder, if any, creates its objects.</summary>
		static void ChangeLevel(int index)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.kept)
				{
					Destroy(go, true);
				}
			}
			Application.loadedLevel = index;
			Action build;
			if (index < levels.Count && builders.TryGetValue(levels[index], out build))
			{
				build();
			}
		}

		static void RunOperations()
		{
			foreach (AsyncOperation operation in operations.ToArray())
			{
				operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
				if (operation.progress >= 0.9f && operation.allowSceneActivation)
				{
					ChangeLevel(operation.level);
					operation.progress = 1;
					operation.isDone = true;
					operations.Remove(operation);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			if (!co.routine.MoveNext())
			{
				co.done = true;
				return;
			}
			co.wait = co.routine.Current;
			co.frame = frame;
			if (co.wait is WaitForSeconds seconds)
			{
				co.until = Time.time + seconds.seconds;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.wait is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame || co.frame >= frame)
			{
				return false;
			}
			if (co.wait is WaitForSeconds)
			{
				return Time.time + 0.0001f >= co.until;
			}
			if (co.wait is AsyncOperation operation)
			{
				return operation.isDone;
			}
			return !(co.wait is Coroutine inner) || inner.done;
		}

		/// <summary>Resumes the coroutines whose wait is over: after Update, or after OnGUI for WaitForEndOfFrame.</summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.done && Live(co.owner.owner) && !co.owner.destroyed && Ready(co, endOfFrame))
				{
					Advance(co);
				}
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static IEnumerator Repeat(MonoBehaviour mb, string method, float delay, float rate)
		{
			yield return new WaitForSeconds(delay);
			while (true)
			{
				Call(mb, method);
				yield return new WaitForSeconds(rate);
			}
		}
	}
}
