// Stand-in for the Unity engine: scenes, asynchronous loads and asset bundles. A scene is built by
// what the host registered for its name; a single load replaces every object of the scenes before it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal float progressValue;
		internal bool done;
		public bool allowSceneActivation = true;
		public bool isDone { get { return done; } }
		public float progress { get { return progressValue; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object loaded;
		public Object asset { get { return loaded; } }
	}

	/// <summary>A bundle's contents are blank: each asset asked for is a blank one of its type.</summary>
	public class AssetBundle : Object
	{
		readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// Unlike Unity, which gives null for a bundle file it cannot load, this stub never reads
		/// the file and always returns a bundle.
		/// </summary>
		public static AssetBundle LoadFromFile(string path)
		{
			return new AssetBundle { name = System.IO.Path.GetFileName(path) };
		}
		public AssetBundleRequest LoadAssetAsync(string assetName, Type type)
		{
			Object o;
			// Unlike Unity, which gives a null asset for a name not in the bundle, any name here
			// yields a new blank asset, and the request is done at once.
			if (!assets.TryGetValue(assetName, out o) && typeof(Object).IsAssignableFrom(type))
			{
				o = (Object)Activator.CreateInstance(type, true);
				o.name = assetName;
				assets[assetName] = o;
			}
			return new AssetBundleRequest { loaded = o, done = true, progressValue = 1f };
		}
		public void Unload(bool unloadAllLoadedObjects) { assets.Clear(); }
	}

	public class AssetBundleManifest : Object
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal string sceneName;
		public string name { get { return sceneName; } }
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> loaded = new List<string>();
		static readonly List<KeyValuePair<string, AsyncOperation>> loading = new List<KeyValuePair<string, AsyncOperation>>();
		internal static string activeSceneName;

		internal static void Reset() { loaded.Clear(); loading.Clear(); activeSceneName = null; }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation();
			loading.Add(new KeyValuePair<string, AsyncOperation>(sceneName + (mode == LoadSceneMode.Additive ? "+" : ""), op));
			return op;
		}

		/// <summary>Each frame a load moves on; it stops at 0.9 until activation is allowed, as in Unity.</summary>
		internal static void Tick()
		{
			foreach (KeyValuePair<string, AsyncOperation> p in loading.ToArray())
			{
				AsyncOperation op = p.Value;
				op.progressValue = Math.Min(0.9f, op.progressValue + 0.45f);
				if (op.progressValue < 0.9f || !op.allowSceneActivation) continue;
				loading.Remove(p);
				bool additive = p.Key.EndsWith("+");
				Build(additive ? p.Key.TrimEnd('+') : p.Key, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
				op.progressValue = 1f;
				op.done = true;
			}
		}

		internal static void Build(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject g in Engine.Roots.ToArray()) Engine.DestroyNow(g);
				loaded.Clear();
				activeSceneName = sceneName;
			}
			loaded.Add(sceneName);
			string active = activeSceneName;
			activeSceneName = sceneName;
			Engine.BeginDefer();
			try { builders[sceneName](); }
			finally
			{
				foreach (GameObject g in Engine.Roots.Where(r => r.sceneName == sceneName).SelectMany(Engine.Subtree))
					foreach (Component c in g.components) Cloner.Normalize(c);
				activeSceneName = active ?? sceneName;
				Engine.EndDefer();
			}
			EngineHost.SceneBuilt(sceneName);
		}

		public static Scene GetSceneByName(string name)
		{
			return loaded.Contains(name) ? new Scene { sceneName = name } : new Scene();
		}

		public static void MergeScenes(Scene sourceScene, Scene destinationScene)
		{
			foreach (GameObject g in Engine.Roots.Where(r => r.sceneName == sourceScene.name))
				g.sceneName = destinationScene.name;
			loaded.Remove(sourceScene.name);
		}
	}
}

// Namespaces the scripts import without using anything from them.
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking.Types { internal static class NamespaceMarker { } }
