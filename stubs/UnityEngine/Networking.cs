// Stand-in for the Unity engine (web requests, asset bundles): not Unity's code, only the members that the project
// calls. A request reads a local file at once: a PNG into a Texture2D, a PCM WAV into an AudioClip, and any file into
// a plain AssetBundle named after it, since a real bundle's format is Unity's own.
using System;
using System.IO;

namespace UnityEngine
{
	public class AssetBundle : Object { }

	public class AsyncOperation { }

	internal static class AssetFiles
	{
		internal static Object Load(Type type, string path)
		{
			if (type == typeof(AudioClip)) return AudioClip.FromWav(path);
			byte[] bytes = File.ReadAllBytes(path);
			if (type != typeof(Texture2D)) return new AssetBundle { name = Path.GetFileName(path) };
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);
			texture.name = Path.GetFileNameWithoutExtension(path);
			return texture;
		}
	}
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError }

		readonly string url;
		readonly Type assetType;
		internal Object asset;

		public Result result { get; private set; } = Result.InProgress;
		public string error { get; private set; }

		internal UnityWebRequest(string url, Type assetType)
		{
			this.url = url;
			this.assetType = assetType;
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			try
			{
				asset = AssetFiles.Load(assetType, url);
				result = Result.Success;
			}
			catch (Exception e)
			{
				error = e.Message;
				result = Result.ConnectionError;
			}
			return new UnityWebRequestAsyncOperation();
		}

		public void Dispose() { }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation { }

	public static class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, typeof(Texture2D)); }
	}

	public static class UnityWebRequestMultimedia
	{
		public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return new UnityWebRequest(uri, typeof(AudioClip)); }
	}

	public static class UnityWebRequestAssetBundle
	{
		public static UnityWebRequest GetAssetBundle(string uri) { return new UnityWebRequest(uri, typeof(AssetBundle)); }
	}

	public static class DownloadHandlerTexture
	{
		public static Texture2D GetContent(UnityWebRequest www) { return (Texture2D)www.asset; }
	}

	public static class DownloadHandlerAudioClip
	{
		public static AudioClip GetContent(UnityWebRequest www) { return (AudioClip)www.asset; }
	}

	public static class DownloadHandlerAssetBundle
	{
		public static AssetBundle GetContent(UnityWebRequest www) { return (AssetBundle)www.asset; }
	}
}
