// Stand-in for the Unity engine (GameObject): not Unity's code, only the members that the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		// As in Unity, an added component is enabled at once.
		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			component.SendMessage("OnEnable");
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return default;
		}

		internal override void OnDestroyImmediate()
		{
			foreach (Component component in components.ToArray()) DestroyImmediate(component);
			live.Remove(this);
		}
	}
}
