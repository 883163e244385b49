// Stand-in for the Unity engine (UnityEngine.Object and the inspector attributes): not Unity's code,
// only the members that the project calls.
using System;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags { HideAndDontSave = 61 }

	public class Object
	{
		static int nextInstanceID = 1;
		readonly int instanceID = nextInstanceID++;
		internal bool destroyed;

		public string name { get; set; } = string.Empty;
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return instanceID; }

		public static void DestroyImmediate(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			obj.OnDestroyImmediate();
		}

		internal virtual void OnDestroyImmediate() { }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return instanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}
