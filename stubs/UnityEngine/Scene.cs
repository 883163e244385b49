// Stand-in for the Unity engine (scenes): not Unity's code, only the members that the project calls.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// The scene is the objects made so far: loading it only tells sceneLoaded.
		public static void LoadScene(string sceneName)
		{
			sceneLoaded?.Invoke(new Scene(), LoadSceneMode.Single);
		}
	}
}
