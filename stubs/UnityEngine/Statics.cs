// Stand-in for the Unity engine: Time, Screen, Debug, Input, Application, PlayerPrefs (in memory for the
// run), LayerMask, WaitForSeconds and the inspector attributes. Not the engine: nothing leaves the machine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// Scaled time: deltaTime, time and timeSinceLevelLoad stand still while timeScale is 0.
	public static class Time
	{
		static double now;
		static double sinceLevelLoad;
		static float scale = 1f;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0 ? 0 : value; }
		}

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLevelLoad; } }

		internal static double exactTime { get { return now; } }

		internal static void advance(float frameTime)
		{
			unscaledDeltaTime = frameTime;
			deltaTime = frameTime * scale;
			now += deltaTime;
			sinceLevelLoad += deltaTime;
		}

		internal static void levelLoaded() { sinceLevelLoad = 0; }

		internal static void reset()
		{
			now = 0;
			sinceLevelLoad = 0;
			scale = 1f;
			deltaTime = 0;
			unscaledDeltaTime = 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at a 1080 by 1920 portrait screen; Unity reports the actual window size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// What the host set for the current frame with Host.SetTouches and Host.SetMouse.
	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static bool mouseDown;
		internal static bool mouseHeld;
		internal static bool mouseUp;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		public static Touch GetTouch(int index) { return touchList[index]; }
		/// <summary>
		/// Only the left button, 0, can read true here; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		internal static void clear()
		{
			touchList = new Touch[0];
			mouseDown = mouseHeld = mouseUp = false;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	/// Scene loads go through the host; Quit and OpenURL only record what was asked.
	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();
		public static bool isQuitRequested;

		public static int targetFrameRate = -1;

		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.sceneName(Host.loadedLevel); } }

		public static void LoadLevel(string name) { Host.requestLoad(Host.sceneIndex(name)); }
		public static void LoadLevel(int index) { Host.requestLoad(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.requestLoad(Host.sceneIndex(name)); }

		public static void Quit() { isQuitRequested = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public struct LayerMask
	{
		internal static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
		}

		public int value;

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int layer = NameToLayer(n);
				if (layer >= 0) mask |= 1 << layer;
			}
			return mask;
		}

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		/// <summary>
		/// The bounds are dropped; Unity's RangeAttribute keeps them in its min and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
