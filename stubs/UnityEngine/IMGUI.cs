// Stand-in for the Unity engine (immediate-mode GUI): not Unity's code, only the members that the project calls.
// Each control prints a line; Button returns true once for a label queued with Click, the stand-in's mouse,
// and TextField returns once the new text queued with Type for the text it shows, its keyboard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
	}

	public static class GUILayout
	{
		static readonly List<string> clicks = new List<string>();
		static readonly Dictionary<string, string> typed = new Dictionary<string, string>();

		public static void Click(string label) { clicks.Add(label); }

		public static void Type(string text, string newText) { typed[text] = newText; }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		public static void Label(string text, string style) { Console.WriteLine("Label (" + style + "): " + text); }

		public static void Label(string text, params GUILayoutOption[] options) { Console.WriteLine("Label: " + text); }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Console.WriteLine("Button: " + text);
			return clicks.Remove(text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			Console.WriteLine("TextField: " + text);
			return typed.Remove(text, out string newText) ? newText : text;
		}

		public sealed class VerticalScope : IDisposable
		{
			public VerticalScope(string style) { }
			public void Dispose() { }
		}

		public sealed class HorizontalScope : IDisposable
		{
			public HorizontalScope(string style) { }
			public void Dispose() { }
		}
	}
}
