// Stand-in for the Unity engine (logging, settings, Gradient): not Unity's code, only the members that the project calls.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum ColorSpace { Gamma = 0, Linear = 1 }

	public static class Debug
	{
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }

		static void Write(LogType type, object message)
		{
			Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message);
			Application.CallLogMessageReceived(message?.ToString(), type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void CallLogMessageReceived(string message, LogType type) { logMessageReceived?.Invoke(message, string.Empty, type); }

		public static bool isEditor { get { return true; } }
		public static string streamingAssetsPath { get; set; } = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "Assets", "StreamingAssets");
	}

	public static class SystemInfo
	{
		public static bool supports3DTextures { get { return true; } }
	}

	public static class QualitySettings
	{
		public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
		public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}

		public Color Evaluate(float time)
		{
			Color c = Interpolate(colorKeys, k => k.time, k => k.color, time);
			c.a = Interpolate(alphaKeys, k => k.time, k => new Color(k.alpha, 0, 0), time).r;
			return c;
		}

		static Color Interpolate<T>(T[] keys, Func<T, float> timeOf, Func<T, Color> valueOf, float time)
		{
			T[] sorted = (T[])keys.Clone();
			Array.Sort(sorted, (x, y) => timeOf(x).CompareTo(timeOf(y)));
			if (time <= timeOf(sorted[0])) return valueOf(sorted[0]);
			for (int i = 1; i < sorted.Length; i++)
				if (time <= timeOf(sorted[i]))
				{
					float t0 = timeOf(sorted[i - 1]), t1 = timeOf(sorted[i]);
					return Color.Lerp(valueOf(sorted[i - 1]), valueOf(sorted[i]), t1 > t0 ? (time - t0) / (t1 - t0) : 1);
				}
			return valueOf(sorted[sorted.Length - 1]);
		}
	}
}

namespace UnityEngine.Rendering
{
	// TextureAdjustments.cs imports this namespace; the project calls nothing in it.
	internal static class RenderingNamespace { }
}
