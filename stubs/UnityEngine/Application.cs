// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): the player, time, logging,
// saved preferences, Resources and JsonUtility. Files live beside the program (AppContext.BaseDirectory).
using System;
using System.Collections.Generic;
using System.IO;
using EngineHost;
using Newtonsoft.Json;

namespace UnityEngine
{
	/// <summary>
	/// A standalone player: no editor, web, mobile or console platform.
	/// </summary>
	public static class Application
	{
		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isWebPlayer
		{
			get { return false; }
		}

		public static string absoluteURL
		{
			get { return string.Empty; }
		}

		public static bool isMobilePlatform
		{
			get { return false; }
		}

		public static bool isConsolePlatform
		{
			get { return false; }
		}

		/// <summary>
		/// The StreamingAssets folder beside the program.
		/// </summary>
		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		public static int targetFrameRate { get; set; } = -1;
	}

	/// <summary>
	/// Advanced by Host.RunFrame: time by the scaled delta, realtimeSinceStartup by the unscaled one.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	/// <summary>
	/// The standalone window is 1024 by 768.
	/// </summary>
	public static class Screen
	{
		public static int height
		{
			get { return 768; }
		}
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	/// <summary>
	/// Writes each message to the console, led by its level.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message);
		}

		public static void LogException(Exception exception, Object context)
		{
			Write(LogType.Exception, exception);
		}

		static void Write(LogType level, object message)
		{
			Console.WriteLine(level + ": " + (message == null ? "Null" : message.ToString()));
		}
	}

	/// <summary>
	/// Strings kept in PlayerPrefs.json beside the program: read on first use, written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
		}
	}

	/// <summary>
	/// Reads Resources/&lt;path&gt; beside the program: &lt;path&gt;.txt for a TextAsset, &lt;path&gt;.json
	/// for a ScriptableObject of type T, filled by JsonUtility's rules. Null when absent.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string filePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && File.Exists(filePath + ".txt"))
			{
				TextAsset textAsset = new TextAsset();
				textAsset.name = name;
				textAsset.content = File.ReadAllText(filePath + ".txt");
				return (T)(Object)textAsset;
			}
			if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && File.Exists(filePath + ".json"))
			{
				Object asset = Host.CreateScriptableObject(typeof(T), false);
				asset.name = name;
				UnityFields.Populate(asset, File.ReadAllText(filePath + ".json"), null);
				Host.Awake(asset);
				return (T)asset;
			}
			return null;
		}
	}

	/// <summary>
	/// Hands on to Newtonsoft.Json with the engine's field rules: public fields and [SerializeField]
	/// ones, those of base classes too, no properties.
	/// </summary>
	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, UnityFields.Settings(null));
		}
	}

	/// <summary>
	/// The stand-in keeps no downloads, so there is nothing to clean.
	/// </summary>
	public static class Caching
	{
		public static int expirationDelay { get; set; } = 12960000;

		public static bool CleanCache()
		{
			return true;
		}
	}
}
