// Stand-in for the Unity engine (Component, MonoBehaviour, ScriptableObject, Resources): not Unity's code, only the
// members that the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = Resources.FindObjectsOfTypeAll<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// Loading a scene destroys nothing here, so there is nothing to keep.
		public static void DontDestroyOnLoad(Object target) { }

		// As in Unity, a destroyed component is disabled first.
		internal override void OnDestroyImmediate()
		{
			SendMessage("OnDisable");
			gameObject.components.Remove(this);
		}

		internal void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine, and each coroutine it yields, to its end at once.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
				if (routine.Current is IEnumerator nested) StartCoroutine(nested);
			return new Coroutine();
		}
	}

	public sealed class Coroutine { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
	}

	public static class Resources
	{
		// The live components of that type.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.live)
				foreach (Component component in gameObject.components)
					if (component is T t) found.Add(t);
			return found.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
