/*
 * Static helpers that resolve a promise when a scene finishes loading. LoadScene keys the promise
 * by scene name, and OnSceneLoaded resolves and removes it, so Init must run first. LoadSceneAsync
 * is a coroutine that resolves after the asynchronous load completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

namespace ElroRia.Moonshots.Shared
{
	public static class SceneManagerUtils
	{
		private static Dictionary<string, Promise> _levelsPromises = new Dictionary<string, Promise>();
		private static bool _isInitialized = false;
		public static void Init()
		{
			if (!_isInitialized)
			{
				_isInitialized = true;
				SceneManager.sceneLoaded += OnSceneLoaded;
			}
		}

		private static void OnSceneLoaded(Scene loadedScene, LoadSceneMode loadedMode)
		{
			Promise resultPromise;
			// Only loads started through LoadScene are matched; other scenes are ignored.
			if (_levelsPromises.TryGetValue(loadedScene.name, out resultPromise))
			{
				_levelsPromises.Remove(loadedScene.name);
				resultPromise.Resolve();
			}
		}
		
		public static void LoadScene(string levelName, bool isAdditive, Promise resultPromise)
		{
			// A second pending load of the same name makes Add throw before the scene loads.
			_levelsPromises.Add(levelName, resultPromise);
			SceneManager.LoadScene(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
			resultPromise.Then(() =>
			{
			});
		}

		public static IEnumerator LoadSceneAsync(string levelName, bool isAdditive, Promise resultPromise)
		{
			AsyncOperation request = isAdditive ? SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive) : SceneManager.LoadSceneAsync(levelName);
			yield return request;
			resultPromise.Resolve();
		}
	}
}
