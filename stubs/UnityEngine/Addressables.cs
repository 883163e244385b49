// Stand-in for Unity's Addressables package: not its code, only the members that the project calls. A key is an
// asset path (Assets/...) read from the current folder with the web requests' loaders; loading ends at once,
// a failed load with a null Result and its error logged.
using System;
using System.IO;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
	public static class Addressables
	{
		public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
		{
			try
			{
				return new AsyncOperationHandle<TObject>((TObject)(object)AssetFiles.Load(typeof(TObject), Path.Combine(Directory.GetCurrentDirectory(), key.ToString())));
			}
			catch (Exception e)
			{
				Debug.LogError("Addressables: could not load " + key + ": " + e.Message);
				return new AsyncOperationHandle<TObject>(default);
			}
		}
	}
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
	public struct AsyncOperationHandle<TObject>
	{
		public TObject Result { get; }

		internal AsyncOperationHandle(TObject result) { Result = result; }

		// The operation has ended already, so a handler runs as soon as it is added.
		public event Action<AsyncOperationHandle<TObject>> Completed { add { value(this); } remove { } }
	}
}
