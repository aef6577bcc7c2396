// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): asset bundles and downloads.
// There is no bundle server: WWW and UnityWebRequest read file:// URLs (a missing file, or any other kind of
// URL, sets error) and are done in the next frame. No download is cached.
//
// Bundle file format (read by AssetBundle.LoadFromFile and DownloadHandlerAssetBundle.GetContent, written
// out in EngineHost.BundleReader below): one UTF-8 JSON document listing the bundle's objects:
//   { "objects": [ { "name": "...", "type": "...", "fields": { ... } }, ... ] }
// "type" is the object's full .NET type name, assembly-qualified or found by searching the loaded
// assemblies; it must derive from UnityEngine.Object. "fields" holds the serialized fields under
// JsonUtility's rules (public and [SerializeField] fields, base classes' too, no properties); a field whose
// type derives from UnityEngine.Object (or an array/list of them) holds the name of another object of the
// same bundle. How each object is made:
//   ScriptableObject subclass  its parameterless constructor, then fields, then Awake
//   UnityEngine.GameObject     a GameObject with that name (a prefab; fields unused)
//   UnityEngine.TextAsset      fields: { "text": "..." }
//   UnityEngine.AudioClip      AudioClip.Create; fields: { "lengthSamples": n, "channels": n, "frequency": n }
//   UnityEngine.AssetBundleManifest  fields: { "bundles": [ { "name": "ui", "variant": "hd",
//                              "hash": "<32 hex digits>", "dependencies": [ "<full bundle names>" ] } ] }
//                              A bundle's full name is name.variant, or name alone when it has no variant.
//   any other Object type      its parameterless constructor, then fields (Sprite, AudioMixerGroup...)
// An entry with "subAsset": true is a sub-asset (as a sprite inside a texture): LoadAssetAsync does not find
// it by name, LoadAllAssets and LoadAllAssetsAsync list it.
// The manifest bundle (named after the platform) holds that manifest object under the name
// "AssetBundleManifest". A file that is not such a document is not a valid bundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using EngineHost;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		internal List<Object> objects;
		internal List<Object> subAssets;

		/// <summary>
		/// Null when the file is missing or not a valid bundle.
		/// </summary>
		public static AssetBundle LoadFromFile(string path)
		{
			return File.Exists(path) ? BundleReader.Read(File.ReadAllText(path)) : null;
		}

		/// <summary>
		/// The asset is the first object of type T with that name, ignoring case, that is no sub-asset, or null.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
		{
			AssetBundleRequest request = new AssetBundleRequest();
			Host.CompleteNextFrame(request, () =>
			{
				request.asset = objects.Find(candidate => candidate is T && !subAssets.Contains(candidate) && string.Equals(candidate.name, name, StringComparison.OrdinalIgnoreCase));
			});
			return request;
		}

		public Object[] LoadAllAssets()
		{
			return objects.ToArray();
		}

		public AssetBundleRequest LoadAllAssetsAsync<T>() where T : Object
		{
			AssetBundleRequest request = new AssetBundleRequest();
			Host.CompleteNextFrame(request, () =>
			{
				request.allAssets = objects.FindAll(candidate => candidate is T).ToArray();
			});
			return request;
		}

		/// <summary>
		/// The bundle is destroyed; with unloadAllLoadedObjects its objects too.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				for (int i = 0; i < objects.Count; i++) Host.Destroy(objects[i]);
			}
			Host.Destroy(this);
		}
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		internal AssetBundleRequest()
		{
		}

		public Object asset { get; internal set; }
		public Object[] allAssets { get; internal set; }
	}

	public sealed class AssetBundleManifest : Object
	{
		internal List<ManifestBundle> bundles = new List<ManifestBundle>();

		public string[] GetAllAssetBundles()
		{
			return bundles.ConvertAll(bundle => bundle.FullName).ToArray();
		}

		public string[] GetAllAssetBundlesWithVariant()
		{
			return bundles.FindAll(bundle => !string.IsNullOrEmpty(bundle.variant)).ConvertAll(bundle => bundle.FullName).ToArray();
		}

		/// <summary>
		/// Direct and indirect dependencies, each once; empty for an unknown name.
		/// </summary>
		public string[] GetAllDependencies(string assetBundleName)
		{
			List<string> result = new List<string>();
			CollectDependencies(assetBundleName, assetBundleName, result);
			return result.ToArray();
		}

		/// <summary>
		/// All zero for an unknown name.
		/// </summary>
		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			ManifestBundle bundle = bundles.Find(candidate => candidate.FullName == assetBundleName);
			return bundle == null ? new Hash128() : Hash128.FromHex(bundle.hash);
		}

		void CollectDependencies(string rootName, string assetBundleName, List<string> result)
		{
			ManifestBundle bundle = bundles.Find(candidate => candidate.FullName == assetBundleName);
			if (bundle == null || bundle.dependencies == null) return;
			for (int i = 0; i < bundle.dependencies.Length; i++)
			{
				string dependency = bundle.dependencies[i];
				if (dependency == rootName || result.Contains(dependency)) continue;
				result.Add(dependency);
				CollectDependencies(rootName, dependency, result);
			}
		}
	}

	public struct Hash128
	{
		ulong high;
		ulong low;

		/// <summary>
		/// 32 hex digits; a missing or malformed text gives all zero.
		/// </summary>
		internal static Hash128 FromHex(string hex)
		{
			Hash128 hash = new Hash128();
			if (hex == null || hex.Length != 32) return hash;
			ulong.TryParse(hex.Substring(0, 16), System.Globalization.NumberStyles.HexNumber, null, out hash.high);
			ulong.TryParse(hex.Substring(16), System.Globalization.NumberStyles.HexNumber, null, out hash.low);
			return hash;
		}

		/// <summary>
		/// The 32 lowercase hex digits.
		/// </summary>
		public override string ToString()
		{
			return high.ToString("x16") + low.ToString("x16");
		}
	}

	/// <summary>
	/// Reads a file:// URL in the next frame; error stays null on success.
	/// </summary>
	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		bool done;

		public WWW(string url)
		{
			Host.CompleteNextFrame(null, () =>
			{
				string content;
				error = FileUrl.Read(url, out content);
				text = content ?? string.Empty;
				done = true;
			});
		}

		public string error { get; private set; }
		public string text { get; private set; }

		public override bool keepWaiting
		{
			get { return !done; }
		}

		/// <summary>
		/// Nothing is held open.
		/// </summary>
		public void Dispose()
		{
		}
	}

}

namespace UnityEngine.Networking
{
	public sealed class DownloadHandlerAssetBundle
	{
		/// <summary>
		/// Null when the request failed or its file is not a valid bundle; the same bundle on each call.
		/// </summary>
		public static AssetBundle GetContent(UnityWebRequest www)
		{
			if (www.content == null) return null;
			if ((object)www.bundle == null) www.bundle = BundleReader.Read(www.content);
			return www.bundle;
		}
	}

	/// <summary>
	/// Reads a file:// URL once sent; done in the next frame, with error null on success.
	/// </summary>
	public sealed class UnityWebRequest : IDisposable
	{
		readonly string url;
		internal string content;
		internal AssetBundle bundle;

		UnityWebRequest(string url)
		{
			this.url = url;
		}

		public string error { get; private set; }
		public bool isDone { get; private set; }

		public static UnityWebRequest GetAssetBundle(string uri)
		{
			return new UnityWebRequest(uri);
		}

		/// <summary>
		/// The hash and crc are not checked: nothing is cached.
		/// </summary>
		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
		{
			return new UnityWebRequest(uri);
		}

		public AsyncOperation Send()
		{
			AsyncOperation operation = new AsyncOperation();
			Host.CompleteNextFrame(operation, () =>
			{
				error = FileUrl.Read(url, out content);
				isDone = true;
			});
			return operation;
		}

		public void Dispose()
		{
			content = null;
		}
	}
}

namespace EngineHost
{
	/// <summary>
	/// Host part: one bundle entry of the stand-in manifest (see the format at the top of this file).
	/// </summary>
	internal sealed class ManifestBundle
	{
		public string name { get; set; }
		public string variant { get; set; }
		public string hash { get; set; }
		public string[] dependencies { get; set; }

		public string FullName
		{
			get { return string.IsNullOrEmpty(variant) ? name : name + "." + variant; }
		}
	}

	/// <summary>
	/// Host part: file:// URLs stand in for the bundle server and the install's StreamingAssets.
	/// </summary>
	internal static class FileUrl
	{
		/// <summary>
		/// Returns the error, or null with the file's text.
		/// </summary>
		internal static string Read(string url, out string content)
		{
			content = null;
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsFile)
			{
				return "Cannot connect to destination host: only file:// URLs are read here (" + url + ")";
			}
			if (!File.Exists(uri.LocalPath))
			{
				return "Couldn't open file " + uri.LocalPath;
			}
			content = File.ReadAllText(uri.LocalPath);
			return null;
		}
	}

	/// <summary>
	/// Host part: reads a bundle file in the format written at the top of this file.
	/// </summary>
	internal static class BundleReader
	{
		/// <summary>
		/// Null when the text is not a valid bundle.
		/// </summary>
		internal static AssetBundle Read(string text)
		{
			List<Object> objects = new List<Object>();
			List<JObject> fields = new List<JObject>();
			List<Object> subAssets = new List<Object>();
			try
			{
				JObject document = JObject.Parse(text);
				foreach (JObject entry in (JArray)document["objects"])
				{
					string name = (string)entry["name"] ?? string.Empty;
					JObject entryFields = (JObject)entry["fields"] ?? new JObject();
					objects.Add(Create(FindType((string)entry["type"]), name, entryFields));
					fields.Add(entryFields);
					if ((bool?)entry["subAsset"] == true) subAssets.Add(objects[objects.Count - 1]);
				}
				for (int i = 0; i < objects.Count; i++)
				{
					if (IsFilledByFields(objects[i])) UnityFields.Populate(objects[i], fields[i].ToString(), objects);
				}
			}
			catch (Exception exception)
			{
				// The engine too reports a bundle it cannot read and hands back no bundle.
				Debug.LogError("Not a valid asset bundle: " + exception.Message);
				return null;
			}
			for (int i = 0; i < objects.Count; i++)
			{
				if (objects[i] is ScriptableObject) Host.Awake(objects[i]);
			}
			AssetBundle bundle = new AssetBundle();
			bundle.objects = objects;
			bundle.subAssets = subAssets;
			return bundle;
		}

		static bool IsFilledByFields(Object obj)
		{
			return !(obj is TextAsset || obj is AudioClip || obj is AssetBundleManifest || obj is GameObject);
		}

		static Object Create(Type type, string name, JObject fields)
		{
			Object result;
			if (type == typeof(TextAsset))
			{
				TextAsset textAsset = new TextAsset();
				textAsset.content = (string)fields["text"] ?? string.Empty;
				result = textAsset;
			}
			else if (type == typeof(AudioClip))
			{
				result = AudioClip.Create(name, (int)fields["lengthSamples"], (int?)fields["channels"] ?? 1, (int)fields["frequency"], false);
			}
			else if (type == typeof(AssetBundleManifest))
			{
				AssetBundleManifest manifest = new AssetBundleManifest();
				JToken bundles = fields["bundles"];
				if (bundles != null) manifest.bundles = bundles.ToObject<List<ManifestBundle>>();
				result = manifest;
			}
			else if (type == typeof(GameObject))
			{
				result = new GameObject(name);
			}
			else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
			{
				result = (Object)Activator.CreateInstance(type, true);
			}
			else
			{
				throw new InvalidCastException("Not an asset type: " + type);
			}
			result.name = name;
			return result;
		}

		static Type FindType(string typeName)
		{
			Type type = Type.GetType(typeName);
			if (type != null) return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName);
				if (type != null) return type;
			}
			throw new TypeLoadException("Unknown type in bundle: " + typeName);
		}
	}
}
