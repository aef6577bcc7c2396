// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): scenes are not written, so any
// name loads as an empty scene (the objects already there stay); the host raises sceneLoaded at the start
// of the next frame.
using EngineHost;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			LoadSceneAsync(sceneName, mode);
		}

		/// <summary>
		/// The operation is done in the next frame, right after sceneLoaded.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			AsyncOperation operation = new AsyncOperation();
			Host.CompleteNextFrame(operation, () =>
			{
				if (sceneLoaded != null) sceneLoaded(new Scene(sceneName), mode);
			});
			return operation;
		}
	}
}

namespace UnityEngine.U2D
{
	// The library imports this namespace and uses nothing from it; this internal type only makes it exist.
	internal static class NamespaceMarker
	{
	}
}
