// A stand-in for UnityScript's runtime (UnityScript.Lang): the dynamic array and the late-bound call
// that the scripts converted from UnityScript still use.
using System;
using System.Collections;
using System.Reflection;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public void Push(object value) { Add(value); }
	}

	public static class UnityRuntimeServices
	{
		// A result that is an IEnumerator, on a target that is a scriptBaseType, runs as a coroutine.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result = target.GetType().GetMethod(name).Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator && scriptBaseType.IsInstanceOfType(target))
				((UnityEngine.MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return result;
		}
	}
}
