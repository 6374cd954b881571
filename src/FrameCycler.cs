/*
 * Plays a movie as a flipbook of 2962 textures. Start launches LoadFrames, which pulls each frame
 * from one of six asset bundles into allFrames, and parks the object off to the side.
 * StartPlayingVideo sets playVideo and moves the object to the origin. From then on, Update swaps
 * the material's texture to the next frame every counterMax seconds until the array runs out, then
 * sets videoHasFinished. UnloadAllAssets stops loading and releases all six bundles, while the
 * loading text is driven separately through an Animator.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class FrameCycler : MonoBehaviour {

	Texture2D[] allFrames;

	float counter;
	/// <summary>
	/// The number of seconds each frame stays on screen before Update advances to the next.
	/// </summary>
	float counterMax = 0.033366702f;

	MeshRenderer textureRender;

	public int currentFrame;

	public bool videoHasFinished;
	public bool playVideo;

	public bool hasUnloadedAllAssets;

	IEnumerator LoadFrames_Co;
	public bool isLoadingFrames;

	bool isShowingLoadingText;
	public Animator loadingTextAnimRef;

	void Start(){
		
		Debug.Log ("Starting BE Movie Frame Cycler...");
		LoadFrames_Co = LoadFrames ();

		StartCoroutine (LoadFrames_Co);

		textureRender = GetComponent<MeshRenderer> ();
		currentFrame = 0;

		MoveToHidePosition ();
	
	}
		
	public void MoveToHidePosition(){

		transform.position = new Vector3(100f, 0f, 0f);

	}

	IEnumerator LoadFrames(){
		
		isLoadingFrames = true;
		Debug.Log ("Begin loading frames for BE Movie...");

		allFrames = new Texture2D[2962];
		float startTime = Time.time;

		for(int i = 0; i < allFrames.Length; i++){

			// Pads the index to four digits, so i = 42 gives "PKoMD_v40042" and i = 1500 gives
			// "PKoMD_v41500".
			string frameName = "PKoMD_v4";

			if (i < 10) {
				frameName += "000" + i;
			}
			else if (i < 100) {
				frameName += "00" + i;
			}
			else if (i < 1000) {
				frameName += "0" + i;
			}
			else if (i < 10000) {
				frameName += i;
			}

			AssetBundleLoadAssetOperation request;

			// Indices 0–500 read be_frames_1, 501–1000 read be_frames_2, and so on up to 2501–2961
			// in be_frames_6. Every bundle after the first adds one yielded frame before each
			// request.
			if (i < 501) {
				request = AssetBundleManager.LoadAssetAsync("be_frames_1", frameName, typeof(Texture2D));
			}
			else if(i < 1001){
				yield return null;
				request = AssetBundleManager.LoadAssetAsync("be_frames_2", frameName, typeof(Texture2D));
			}
			else if(i < 1501){
				yield return null;
				request = AssetBundleManager.LoadAssetAsync("be_frames_3", frameName, typeof(Texture2D));
			}
			else if(i < 2001){
				yield return null;
				request = AssetBundleManager.LoadAssetAsync("be_frames_4", frameName, typeof(Texture2D));
			}
			else if(i < 2501){
				yield return null;
				request = AssetBundleManager.LoadAssetAsync("be_frames_5", frameName, typeof(Texture2D));
			}
			else{
				yield return null;
				request = AssetBundleManager.LoadAssetAsync("be_frames_6", frameName, typeof(Texture2D));
			}
			
			// A null request ends loading early: isLoadingFrames stays true and the remaining
			// slots in allFrames stay null.
			if (request == null) {
				Debug.Log ("Request was null!");
				yield break;
			}
			yield return StartCoroutine (request);

			Texture2D frame = request.GetAsset<Texture2D>();
			allFrames[i] = frame;

			// Waits for the end of the rendered frame after storing each texture, spreading the
			// loading work across frames.
			yield return new WaitForEndOfFrame ();

		}

		Debug.Log ("Total Loading Time: " + (Time.time - startTime));
		Debug.Log ("Loading frames for BE Movie Done!");
		isLoadingFrames = false;

		yield return null;

	}

	void Update(){

		if (playVideo && !videoHasFinished) {
			counter += Time.deltaTime;

			// counter is reset to zero rather than reduced by counterMax, so any time past the
			// threshold is dropped.
			if (counter >= counterMax) {

				currentFrame++;

				// Once currentFrame passes the last index (2961), the texture is left as it is and
				// videoHasFinished stops further updates.
				if (currentFrame < allFrames.Length) {
					textureRender.material.mainTexture = allFrames [currentFrame];
				} else {
					Debug.Log ("Finished playing movie");
					videoHasFinished = true;
				}
				counter = 0f;
			}
		}

	}
		
	public void UnloadAllAssets(){


		Debug.Log ("UNLOADING MOVIE FRAMES ------------------------------");
		// Stops the loader first so it does not request frames from bundles being unloaded. Each
		// bundle is handled only if the manager reports it loaded. Unload(true) destroys the
		// textures taken from it, then the manager drops its own record.
		StopCoroutine (LoadFrames_Co);
		string error;
		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_1", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_1");
		}

		bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_2", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_2");
		}

		bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_3", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_3");
		}

		bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_4", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_4");
		}

		bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_5", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_5");
		}

		bundle = AssetBundleManager.GetLoadedAssetBundle("be_frames_6", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
			AssetBundleManager.UnloadAssetBundle ("be_frames_6");
		}

		allFrames = null;

		hasUnloadedAllAssets = true;

	}

	public bool GetVideoHasFinishedPlaying(){

		return videoHasFinished;

	}

	public void StartPlayingVideo(){

		playVideo = true;


		transform.position = new Vector3(0f,0f, 0.0f);
		Debug.Log ("Begun playing movie");

	}
		
	public void ShowLoadingText(){

		// isShowingLoadingText keeps repeated Show or Hide calls from firing the same trigger
		// twice.
		if (!isShowingLoadingText) {
			isShowingLoadingText = true;
			loadingTextAnimRef.SetTrigger ("Show");
		}

	}

	public void HideLoadingText(){

		if (isShowingLoadingText) {
			isShowingLoadingText = false;
			loadingTextAnimRef.SetTrigger ("Hide");
		}
	}


}
