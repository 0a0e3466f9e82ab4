// Part of the service stand-ins: each lives on its own object kept across scene loads, made when first
// asked for.
using UnityEngine;

static class ServiceObject
{
	internal static T get<T>(ref T instance) where T : MonoBehaviour
	{
		if (instance == null)
		{
			GameObject go = new GameObject(typeof(T).Name);
			Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<T>();
		}
		return instance;
	}
}
