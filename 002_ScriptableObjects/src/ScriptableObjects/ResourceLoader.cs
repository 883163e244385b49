using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Databox.Localization.Utils
{
    public static class ResourceLoader
    {
        public static void GetStreamingAsset<T>(LocalizationType _localization, Action<T> _onLoadingComplete, DataboxObject _databoxObject, MonoBehaviour _monoScript)
        {
            if (_localization.databoxObject == null)
            {
                _localization.databoxObject = _databoxObject;
            }
            _monoScript.StartCoroutine(LoadStreamingAsset(_localization.GetLocalizationData().resourcePath, _onLoadingComplete));
        }

        static IEnumerator LoadStreamingAsset<T>(string _resourcePath, Action<T> _onLoadingComplete)
        {
            string path = Path.Combine(Application.streamingAssetsPath, _resourcePath);
            UnityWebRequest request;
            if (typeof(T) == typeof(Texture2D))
            {
                request = UnityWebRequestTexture.GetTexture(path);
            }
            else if (typeof(T) == typeof(AudioClip))
            {
                request = UnityWebRequestMultimedia.GetAudioClip(path, AudioType.WAV);
            }
            else
            {
                request = UnityWebRequestAssetBundle.GetAssetBundle(path);
            }

            using (request)
            {
                yield return request.SendWebRequest();
                if (request.result != UnityWebRequest.Result.Success)
                {
                    Debug.LogError("Databox Localization: Could not load streaming asset " + path + ": " + request.error);
                    _onLoadingComplete(default);
                    yield break;
                }

                object asset;
                if (typeof(T) == typeof(Texture2D))
                {
                    asset = DownloadHandlerTexture.GetContent(request);
                }
                else if (typeof(T) == typeof(AudioClip))
                {
                    asset = DownloadHandlerAudioClip.GetContent(request);
                }
                else
                {
                    asset = DownloadHandlerAssetBundle.GetContent(request);
                }
                _onLoadingComplete((T)asset);
            }
        }

        public static void GetAddressableAsset<T>(LocalizationType _localization, Action<T> _onLoadingComplete, DataboxObject _databoxObject, MonoBehaviour _monoScript)
        {
            if (_localization.databoxObject == null)
            {
                _localization.databoxObject = _databoxObject;
            }
            Addressables.LoadAssetAsync<T>(_localization.GetLocalizationData().resourcePath).Completed += (AsyncOperationHandle<T> _handle) =>
            {
                _onLoadingComplete(_handle.Result);
            };
        }
    }
}
