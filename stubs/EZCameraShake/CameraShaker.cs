// Replacement for the EZCameraShake plug-in: the shaker on the main camera moves it off its rest
// position for the fade-in and fade-out time of each shake, then puts it back. Own code, written from
// its callers.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;

		Vector3 restPosition;
		readonly List<float[]> shakes = new List<float[]>();

		void Awake()
		{
			Instance = this;
			restPosition = transform.localPosition;
		}

		public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			shakes.Add(new[] { magnitude, roughness, fadeInTime, fadeOutTime, 0f });
		}

		public bool isShaking { get { return shakes.Count > 0; } }

		void Update()
		{
			Vector3 offset = Vector3.zero;
			foreach (float[] s in shakes.ToArray())
			{
				float t = s[4] += Time.deltaTime;
				if (t >= s[2] + s[3])
				{
					shakes.Remove(s);
					continue;
				}
				float amount = t < s[2] ? t / s[2] : 1f - (t - s[2]) / s[3];
				float phase = t * s[1];
				offset += new Vector3(Mathf.Sin(phase * 13.7f), Mathf.Cos(phase * 11.3f), 0f) * (0.15f * s[0] * amount);
			}
			transform.localPosition = restPosition + offset;
		}
	}
}
