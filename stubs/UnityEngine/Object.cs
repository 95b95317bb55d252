// Stand-in for the Unity engine, not Unity's code: objects, components, transforms and messages,
// written from the calls in src/. No rendering, physics or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool dead(Object o) { return (object)o == null || o.destroyed; }
		// A destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b) { return dead(a) || dead(b) ? dead(a) && dead(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object memberwiseCopy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// A component original throws an invalid cast here, whereas Unity clones the component's
		/// whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.clone((GameObject)original); }
		public static void Destroy(Object obj, float t = 0f) { Engine.destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept, asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal GameObject root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		internal bool live { get { return !destroyed && !root.asset; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Inactive objects match too, and an unknown tag gives null, whereas Unity returns
			// only active objects and throws for an undefined tag.
			foreach (GameObject go in Engine.objects) if (go.live && go.tag == tag) return go;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		// Awake runs at once, as the engine does for an object in the scene.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour) Engine.invoke(c, "Awake");
			return c;
		}

		// Calls the named method, private ones too, on each behaviour of this object.
		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Engine.method(c.GetType(), methodName, value);
				if (m == null) continue;
				found = true;
				Engine.call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			if (!found) Engine.error("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.startCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// localPosition is kept, so the world position moves with the new parent, unlike
				// Unity, which keeps the world position.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Only parent positions are added, so rotation and scale are ignored, though Unity's
			// world position includes them.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string childName)
		{
			foreach (Transform t in children) if (t.gameObject.name == childName) return t;
			return null;
		}
	}
}
