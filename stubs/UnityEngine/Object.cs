// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour. The
// lifecycle (Awake, OnEnable, Start, Update ...) is driven by Host.cs. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceId;
		readonly int instanceId = ++lastInstanceId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID() { return instanceId; }

		/// <summary>
		/// Destroy here takes effect at once: the object compares equal to null and a component
		/// leaves its object's list within the call, while Unity waits until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				obj.destroy();
			}
		}

		internal virtual void destroy() { destroyed = true; }

		/// <summary>
		/// Marks the root of the target's hierarchy, so a child keeps its whole tree; Unity applies
		/// this only to root objects and warns for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go is null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			go.transform.root.gameObject.keepOnLoad = true;
		}

		/// Components of type T on active objects.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.snapshot())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is T && !c.destroyed) found.Add((T)(Object)c);
				}
			}
			return found.ToArray();
		}

		/// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull == bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool selfActive = true;

		/// <summary>
		/// Any string can be set as a tag here; Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			attach(transform);
			Host.register(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform)) AddComponent(type);
			}
		}

		void attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && selfActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			Host.refreshTree(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}

		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			Serializer.applyDefaults(c);
			Host.refresh(c);
			return c;
		}

		/// <summary>
		/// An undefined tag gives null here, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.snapshot())
			{
				if (go.activeInHierarchy && go.tag == tag) return go;
			}
			return null;
		}

		internal override void destroy()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.destroy();
			}
			bool wasActive = activeInHierarchy;
			selfActive = false;
			if (wasActive) Host.refreshTree(this);
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			base.destroy();
			if (transform.parent is object) transform.parent.children.Remove(transform);
			Host.unregister(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// This object and its active descendants, depth first.
		public T GetComponentInChildren<T>()
		{
			if (!gameObject.activeInHierarchy) return default(T);
			T found = gameObject.GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t is object; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		internal override void destroy()
		{
			if (this is Transform)
			{
				gameObject.destroy();
				return;
			}
			bool wasDestroyed = destroyed;
			destroyed = true;
			if (!wasDestroyed && this is MonoBehaviour) Host.refresh(this);
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Host.refresh(this);
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal MonoBehaviour owner;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened;
		internal bool enableSent;
		internal bool started;

		/// Runs the method after time seconds of scaled time, even if the object is inactive by then.
		public void Invoke(string methodName, float time) { Host.invoke(this, methodName, time); }

		public void CancelInvoke(string methodName) { Host.cancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.startCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.startCoroutine(this, (IEnumerator)Host.call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName) { Host.stopCoroutines(this, methodName); }
	}
}
