// Replacement for NGUI's EventDelegate: a serializable callback built from a target and a method name
// (resolved by reflection, private methods too, with parameters for a method that takes arguments) or
// from a delegate. An unwired one does nothing. Own code, written from its callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public class Parameter
	{
		public object value;
	}

	MonoBehaviour target;
	MethodInfo method;
	Callback callback;
	Parameter[] methodParameters = new Parameter[0];

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		method = Host.findMethod(target.GetType(), methodName);
		if (method == null) throw new ArgumentException("No method " + methodName + " on " + target.GetType().Name);
		methodParameters = new Parameter[method.GetParameters().Length];
		for (int i = 0; i < methodParameters.Length; i++)
		{
			methodParameters[i] = new Parameter();
		}
	}

	public Parameter[] parameters { get { return methodParameters; } }

	/// Does nothing when unwired or when its target has been destroyed.
	public bool Execute()
	{
		if (callback != null)
		{
			UnityEngine.Object owner = callback.Target as UnityEngine.Object;
			if (owner is object && owner == null) return false;
			callback();
			return true;
		}
		if (method == null || target == null) return false;
		ParameterInfo[] infos = method.GetParameters();
		object[] args = new object[infos.Length];
		for (int i = 0; i < args.Length; i++)
		{
			object value = methodParameters[i].value;
			if (value == null && infos[i].HasDefaultValue) value = infos[i].DefaultValue;
			else if (value == null && infos[i].ParameterType.IsValueType) value = Activator.CreateInstance(infos[i].ParameterType);
			args[i] = value;
		}
		Host.invokeMethod(method, target, args);
		return true;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		list.Clear();
		list.Add(del);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}
}
