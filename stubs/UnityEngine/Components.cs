// Stand-in for the Unity engine: Camera (orthographic), SpriteRenderer, Sprite, Texture2D, AudioClip,
// AudioSource, Animator and Canvas. Not the engine: nothing is rendered and no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
	/// An orthographic camera looking down z; main is the active one tagged MainCamera.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize;
			float w = h * aspect;
			return new Vector3((position.x - c.x + w) / (2 * w) * Screen.width, (position.y - c.y + h) / (2 * h) * Screen.height, position.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float h = orthographicSize;
			float w = h * aspect;
			return new Vector3(c.x - w + position.x / Screen.width * 2 * w, c.y - h + position.y / Screen.height * 2 * h, c.z + position.z);
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public int sortingOrder;
		public Sprite sprite;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	/// Plays nothing; it keeps what it was asked to play so a run can show it.
	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
	}

	/// No clips run: playing a state changes nothing.
	public class Animator : Behaviour
	{
		public float speed = 1f;

		public void Play(string stateName) { }
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;

		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (Transform t = transform.parent; t is object; t = t.parent)
				{
					Canvas c = t.gameObject.GetComponent<Canvas>();
					if (c is object) root = c;
				}
				return root;
			}
		}
	}

	/// In an overlay canvas world units are screen pixels; with a camera the point goes through it.
	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
