// Stand-in for the AssetBundleManager of Unity's asset bundle sample: it keeps the bundles loaded
// from its source folder with their reference counts and runs the load operations each frame. The
// bundles' contents are blank (see UnityEngine.AssetBundle).
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
	public class AssetBundleManager : MonoBehaviour
	{
		static string baseDirectory = "";
		static readonly Dictionary<string, LoadedAssetBundle> loadedBundles = new Dictionary<string, LoadedAssetBundle>();
		static readonly List<AssetBundleLoadOperation> inProgress = new List<AssetBundleLoadOperation>();

		public static AssetBundleManifest AssetBundleManifestObject { get; set; }

		/// <summary>The folder, under the program's own, that the bundles are read from.</summary>
		public static void SetSourceAssetBundleDirectory(string relativePath)
		{
			baseDirectory = System.AppContext.BaseDirectory.TrimEnd('/') + relativePath;
		}

		/// <summary>Loads the manifest bundle, named after the source folder, and its manifest.</summary>
		public static AssetBundleLoadManifestOperation Initialize()
		{
			if (Object.FindObjectOfType<AssetBundleManager>() == null)
				new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
			string manifestBundle = System.IO.Path.GetFileName(baseDirectory.TrimEnd('/'));
			LoadAssetBundle(manifestBundle);
			AssetBundleLoadManifestOperation operation = new AssetBundleLoadManifestOperation(manifestBundle, "AssetBundleManifest", typeof(AssetBundleManifest));
			inProgress.Add(operation);
			return operation;
		}

		static void LoadAssetBundle(string bundleName)
		{
			LoadedAssetBundle bundle;
			if (loadedBundles.TryGetValue(bundleName, out bundle))
				bundle.m_ReferencedCount++;
			else
				loadedBundles[bundleName] = new LoadedAssetBundle(AssetBundle.LoadFromFile(baseDirectory + bundleName));
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, System.Type type)
		{
			LoadAssetBundle(assetBundleName);
			AssetBundleLoadAssetOperation operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
			inProgress.Add(operation);
			return operation;
		}

		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
		{
			LoadedAssetBundle bundle;
			error = loadedBundles.TryGetValue(assetBundleName, out bundle) ? null : "Asset bundle " + assetBundleName + " is not loaded.";
			return bundle;
		}

		/// <summary>Drops one reference; the last one unloads the bundle.</summary>
		public static void UnloadAssetBundle(string assetBundleName)
		{
			LoadedAssetBundle bundle;
			if (!loadedBundles.TryGetValue(assetBundleName, out bundle)) return;
			if (--bundle.m_ReferencedCount > 0) return;
			bundle.m_AssetBundle.Unload(false);
			loadedBundles.Remove(assetBundleName);
		}

		void Update()
		{
			foreach (AssetBundleLoadOperation operation in inProgress.ToArray())
				if (!operation.Update()) inProgress.Remove(operation);
		}
	}
}
