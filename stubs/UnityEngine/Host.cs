// Stand-in for the Unity engine: the host side. It registers scene builders, loads scenes, steps frames
// (Start, FixedUpdate, triggers, Update, Invokes and coroutines) and delivers input. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>
	/// Drives scripted frames in place of the engine's player loop. Scene builders are registered
	/// by name and numbered in order. Each Step first loads any pending scene, then advances time
	/// by the fixed FRAME_TIME. It then calls Start, FixedUpdate, physics and Update on enabled
	/// behaviours, followed by due Invokes and coroutines. Unlike Unity, frame time never follows
	/// the wall clock, and FixedUpdate runs exactly once per frame rather than as many times as its
	/// own fixed timestep calls for.
	/// </summary>
	public static class Host
	{
		public const float FRAME_TIME = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Coroutine> invokes = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;

		public static int frameCount { get; private set; }
		public static int loadedLevel { get; private set; }
		public static int exceptionCount { get; private set; }

		internal static GameObject[] snapshot() { return objects.ToArray(); }
		internal static void register(GameObject go) { objects.Add(go); }
		internal static void unregister(GameObject go) { objects.Remove(go); }

		/// Scenes are numbered in the order they are registered, as in the build settings.
		public static void RegisterScene(string name, Action build)
		{
			scenes.RemoveAll(s => s.Key == name);
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void DefineLayer(int index, string name) { LayerMask.names[index] = name; }

		internal static int sceneIndex(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("Scene '" + name + "' is not registered");
			return index;
		}

		internal static string sceneName(int index) { return scenes[index].Key; }

		/// A load asked for during a frame happens at the start of the next one.
		internal static AsyncOperation requestLoad(int index)
		{
			pendingLevel = index;
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		public static void LoadScene(string name) { LoadScene(sceneIndex(name)); }

		/// Destroys every object not kept, builds the scene, then wakes its active objects.
		public static void LoadScene(int index)
		{
			AsyncOperation operation = pendingOperation;
			pendingLevel = -1;
			pendingOperation = null;
			foreach (GameObject go in snapshot())
			{
				if (go.transform.parent is null && !go.keepOnLoad) Object.Destroy(go);
			}
			loadedLevel = index;
			Time.levelLoaded();
			building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in snapshot())
			{
				foreach (Component c in go.components.ToArray()) refresh(c);
			}
			if (operation != null) operation.isDone = true;
		}

		/// Destroys everything, kept objects too, and resets time and the host's records.
		public static void Reset()
		{
			foreach (GameObject go in snapshot())
			{
				if (go.transform.parent is null) Object.Destroy(go);
			}
			coroutines.Clear();
			invokes.Clear();
			pendingLevel = -1;
			Time.reset();
			Physics2D.reset();
			Input.clear();
			Application.openedURLs.Clear();
			Application.isQuitRequested = false;
			exceptionCount = 0;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) step();
		}

		public static void Run(float seconds)
		{
			Step((int)Math.Ceiling(seconds / FRAME_TIME - 0.001f));
		}

		static void step()
		{
			if (pendingLevel >= 0) LoadScene(pendingLevel);
			frameCount++;
			Time.advance(FRAME_TIME);
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.enableSent && !b.started && !b.destroyed)
				{
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.enableSent && b.started && !b.destroyed) call(b, "FixedUpdate");
			}
			Physics2D.step();
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.enableSent && b.started && !b.destroyed) call(b, "Update");
			}
			runInvokes();
			runCoroutines();
			Input.clear();
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		/// Awake on first activation, then OnEnable or OnDisable as the object and the component turn on
		/// or off; coroutines stop with an inactive object.
		internal static void refresh(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b is null || building) return;
			bool active = !b.destroyed && b.gameObject.activeInHierarchy;
			if (active && !b.awakened)
			{
				b.awakened = true;
				call(b, "Awake");
				active = !b.destroyed && b.gameObject.activeInHierarchy;
			}
			bool on = active && b.enabled;
			if (on && !b.enableSent)
			{
				b.enableSent = true;
				call(b, "OnEnable");
			}
			else if (!on && b.enableSent)
			{
				b.enableSent = false;
				call(b, "OnDisable");
			}
			if (!active) coroutines.RemoveAll(r => r.owner == (object)b);
		}

		internal static void refreshTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) refresh(c);
			foreach (Transform child in go.transform.children.ToArray()) refreshTree(child.gameObject);
		}

		static MethodInfo method(Type type, string name, int parameterCount)
		{
			string key = type.FullName + ":" + name + ":" + parameterCount;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					if (m.Name == name && m.GetParameters().Length == parameterCount)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// Finds a method by name whatever its access, the most derived first.
		internal static MethodInfo findMethod(Type type, string name)
		{
			for (int count = 0; count < 4; count++)
			{
				MethodInfo m = method(type, name, count);
				if (m != null) return m;
			}
			return null;
		}

		/// Calls a method and rethrows what it throws as itself.
		internal static object invokeMethod(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		/// A message to a script: an exception is logged and the frame goes on, as in Unity.
		internal static object call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = method(b.GetType(), name, args.Length);
			if (m == null) return null;
			try
			{
				return invokeMethod(m, b, args);
			}
			catch (Exception e)
			{
				exceptionCount++;
				Debug.LogException(e);
				return null;
			}
		}

		internal static void sendMessage(GameObject go, string name, object arg)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed) call((MonoBehaviour)c, name, arg);
			}
		}

		internal static void invoke(MonoBehaviour b, string methodName, float time)
		{
			invokes.Add(new Coroutine { owner = b, methodName = methodName, resumeTime = Time.exactTime + time });
		}

		internal static void cancelInvoke(MonoBehaviour b, string methodName)
		{
			invokes.RemoveAll(c => c.owner == (object)b && c.methodName == methodName);
		}

		static void runInvokes()
		{
			foreach (Coroutine due in invokes.ToArray())
			{
				if (due.resumeTime > Time.exactTime + 1e-6) continue;
				invokes.Remove(due);
				if (!due.owner.destroyed) call(due.owner, due.methodName);
			}
		}

		internal static Coroutine startCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = b, routine = routine, methodName = methodName };
			if (routine == null || !b.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started on " + b.name);
				return c;
			}
			coroutines.Add(c);
			resume(c);
			return c;
		}

		internal static void stopCoroutines(MonoBehaviour b, string methodName)
		{
			coroutines.RemoveAll(c => c.owner == (object)b && c.methodName == methodName);
		}

		static void runCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c) || c.resumeFrame > frameCount || c.resumeTime > Time.exactTime + 1e-6) continue;
				resume(c);
			}
		}

		static void resume(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				exceptionCount++;
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			// Only WaitForSeconds is told apart. Any other yielded value waits exactly one frame,
			// unlike Unity: a nested IEnumerator or Coroutine does not hold this one until it
			// finishes, and WaitForEndOfFrame does not resume it later in the same frame.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frameCount + 1;
			c.resumeTime = wait == null ? 0 : Time.exactTime + wait.seconds;
		}

		public static void PointerDown(GameObject target, PointerEventData data)
		{
			foreach (IPointerDownHandler h in handlers<IPointerDownHandler>(target)) h.OnPointerDown(data);
		}

		public static void Drag(GameObject target, PointerEventData data)
		{
			foreach (IDragHandler h in handlers<IDragHandler>(target)) h.OnDrag(data);
		}

		public static void PointerUp(GameObject target, PointerEventData data)
		{
			foreach (IPointerUpHandler h in handlers<IPointerUpHandler>(target)) h.OnPointerUp(data);
		}

		static List<T> handlers<T>(GameObject target)
		{
			List<T> found = new List<T>();
			foreach (Component c in target.components)
			{
				if (c is T && ((Behaviour)c).isActiveAndEnabled) found.Add((T)(object)c);
			}
			return found;
		}

		/// Touches and mouse state seen by Input during the next frame.
		public static void SetTouches(params Touch[] touches) { Input.touchList = touches; }

		public static void SetMouse(Vector2 position, bool down, bool held, bool up)
		{
			Input.mousePosition = position;
			Input.mouseDown = down;
			Input.mouseHeld = held;
			Input.mouseUp = up;
		}
	}

	/// Unity's serializer defaults at AddComponent: a null serialized string, array, List or
	/// [Serializable] class field gets an empty value.
	static class Serializer
	{
		internal static void applyDefaults(Component c)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(flags))
				{
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (!serialized || f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
					object value = emptyValue(f.FieldType);
					if (value != null) f.SetValue(c, value);
				}
			}
		}

		static object emptyValue(Type type)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
				&& type.GetConstructor(Type.EmptyTypes) != null)
			{
				return Activator.CreateInstance(type);
			}
			return null;
		}
	}
}
