// Stand-in for the Unity engine, not Unity's code: the frame loop that the console player and the
// tests drive (Start, Update, coroutines, destroys and scene loads), and the output lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<object[]> routines = new List<object[]>();
		static readonly List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Action> inputs = new List<Action>();
		static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
		static string pending;
		internal static float time;

		/// <summary>Every line the player shows, in order; a test may clear it.</summary>
		public static readonly List<string> lines = new List<string>();
		public static string scene;
		public static bool quit;

		public static void print(string line) { lines.Add(line); Console.WriteLine(line); }
		public static void error(string line) { print("error: " + line); }

		public static void register(string sceneName, Action build) { sceneNames.Add(sceneName); builders[sceneName] = build; }
		public static void load(string sceneName) { pending = sceneName; }
		public static void press(KeyCode key) { keysNext.Add(key); }
		/// <summary>A touch or a message from outside, handled in the next frame after Start and before Update.</summary>
		public static void input(Action action) { inputs.Add(action); }
		internal static bool keyDown(KeyCode key) { return keysNow.Contains(key); }

		/// <summary>A prefab: an object outside the scene that only Instantiate copies.</summary>
		public static GameObject prefab(string prefabName) { GameObject go = new GameObject(prefabName); go.asset = true; return go; }

		/// <summary>The newest live, active object of that name.</summary>
		public static GameObject find(string objectName)
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (objects[i].live && objects[i].activeInHierarchy && objects[i].name == objectName) return objects[i];
			return null;
		}

		public static void run(float seconds) { for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++) frame(); }

		public static void frame()
		{
			time += Time.deltaTime;
			keysNow = keysNext;
			keysNext = new HashSet<KeyCode>();
			GameObject[] now = objects.FindAll(o => o.live).ToArray();
			foreach (string step in new[] { "Start", "Update" })
			{
				if (step == "Update")
					foreach (Action a in inputs.ToArray())
					{
						inputs.Remove(a);
						try { a(); }
						catch (Exception e) { error(e.GetType().Name + ": " + e.Message); }
					}
				foreach (GameObject go in now)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null || !go.live || !go.activeInHierarchy || b.destroyed || !b.enabled || b.started != (step == "Update")) continue;
						b.started = true;
						invoke(b, step);
					}
			}
			foreach (object[] r in routines.ToArray()) stepRoutine(r);
			foreach (KeyValuePair<float, Object> d in doomed.ToArray())
				if (d.Key <= time) { doomed.Remove(d); destroyNow(d.Value); }
			if (pending != null) loadNow();
		}

		static void loadNow()
		{
			string sceneName = pending;
			pending = null;
			Action build;
			if (!builders.TryGetValue(sceneName, out build)) { error("scene " + sceneName + " is not registered"); return; }
			List<GameObject> kept = new List<GameObject>();
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.destroyed) { if (go.kept) kept.Add(go); else destroyNow(go); }
			scene = sceneName;
			print("scene " + sceneName);
			build();
			object index = sceneNames.IndexOf(sceneName);
			foreach (GameObject go in kept) foreach (Component c in go.components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? method(c.GetType(), "OnLevelWasLoaded", index) : null;
				if (m != null) call(c, m, new[] { index });
			}
		}

		internal static void destroy(Object obj, float t) { if (obj != null) doomed.Add(new KeyValuePair<float, Object>(time + t, obj)); }

		static void destroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null) { ((Component)obj).gameObject.components.Remove((Component)obj); obj.destroyed = true; return; }
			foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent = null;
			go.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Copies a prefab with its children and components; references inside it point at the copy.</summary>
		internal static GameObject clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = cloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t != typeof(Component) && o is Component; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						Object[] array = f.GetValue(o) as Object[];
						if (value != null && map.ContainsKey(value)) f.SetValue(o, map[value]);
						if (array == null) continue;
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++) if (array[i] != null && map.ContainsKey(array[i])) array[i] = map[array[i]];
						f.SetValue(o, array);
					}
			}
			// Awake runs here on every copied MonoBehaviour, including those on inactive objects,
			// unlike Unity, which calls Awake only once the object is active.
			foreach (Object o in map.Values) if (o is MonoBehaviour) invoke((Component)o, "Awake");
			return copy;
		}

		static GameObject cloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.memberwiseCopy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour) ((MonoBehaviour)cc).started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children.ToArray()) cloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			object[] r = { owner, routine, null };
			routines.Add(r);
			stepRoutine(r);
		}

		// r holds the owner, the enumerator and what it last yielded.
		static void stepRoutine(object[] r)
		{
			MonoBehaviour owner = (MonoBehaviour)r[0];
			WaitForSeconds wait = r[2] as WaitForSeconds;
			WWW www = r[2] as WWW;
			if (owner == null) { routines.Remove(r); return; }
			if ((wait != null && time < wait.until) || (www != null && !www.isDone)) return;
			try
			{
				if (((IEnumerator)r[1]).MoveNext()) r[2] = ((IEnumerator)r[1]).Current;
				else routines.Remove(r);
			}
			catch (Exception e) { routines.Remove(r); error(e.GetType().Name + ": " + e.Message); }
		}

		internal static MethodInfo method(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + "/" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] p = m.GetParameters();
					if (m.Name != name || p.Length > 1) continue;
					if (p.Length == 1 && (value == null ? p[0].ParameterType.IsValueType : !p[0].ParameterType.IsInstanceOfType(value))) continue;
					if (found == null || (p.Length == 1 && value != null)) found = m;
				}
			return methods[key] = found;
		}

		internal static void invoke(Component target, string name)
		{
			MethodInfo m = method(target.GetType(), name, null);
			if (m != null) call(target, m, null);
		}

		// An exception in a script is printed as an error line, and the frame goes on.
		internal static void call(object target, MethodInfo m, object[] args)
		{
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + m.DeclaringType.Name + "." + m.Name); }
		}
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is a fixed 1/30 second in this stub, unlike Unity, where it is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime = 1f / 30f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keyDown(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.print(message.ToString()); }
	}

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Engine.time + seconds; }
	}
}
