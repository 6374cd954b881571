/*
 * On start, a coroutine points the asset bundle manager at a Windows bundle folder, chosen by
 * whether the game runs in the editor, and then waits for the manager's initialization request.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class AssetBundleHandler : MonoBehaviour {

	public const string AssetBundlesOutputPath = "/AssetBundles/";
	public string assetBundleName;
	public string assetName;

	void Start () {
		StartCoroutine(Initialize());
	}

	// Initialize the downloading url and AssetBundleManifest object.
	protected IEnumerator Initialize () {
		if (Application.isEditor) {
			AssetBundleManager.SetSourceAssetBundleDirectory ("/Assets/StreamingAssets/Windows/");
		} else {
			AssetBundleManager.SetSourceAssetBundleDirectory("/Windows/");
		}

		var request = AssetBundleManager.Initialize();
		// A null request means there is nothing to wait for, so the coroutine ends at once.
		if (request != null) {
			yield return StartCoroutine(request);
		}
	}
}
