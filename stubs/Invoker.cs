// Replacement for the Invoker plug-in: runs a method after a delay of scaled time. Its runner lives in
// the scene that asked, so a pending call is dropped with that scene. Own code, written from its callers.
using System.Collections;
using UnityEngine;

public delegate void Invokable();

public static class Invoker
{
	static InvokerRunner runner;

	public static void InvokeDelayed(Invokable method, float delay)
	{
		if (runner == null)
		{
			runner = new GameObject("Invoker").AddComponent<InvokerRunner>();
		}
		runner.StartCoroutine(runner.run(method, delay));
	}
}

public class InvokerRunner : MonoBehaviour
{
	internal IEnumerator run(Invokable method, float delay)
	{
		yield return new WaitForSeconds(delay);
		Object owner = method.Target as Object;
		if (!(owner is object) || owner != null)
		{
			method();
		}
	}
}
