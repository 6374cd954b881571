/*
 * Loads a MovieTexture from the be_movie_ogv asset bundle onto this object's material at start.
 * PlayMovie swaps the zoom-out ambience for movie music, waits until that music plays, then starts
 * the texture and fades the screen. UnloadAllAssets stops the loader and releases the bundle and
 * the cache.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class BE_OgvMovieHolder : MonoBehaviour {

	public GameHandler GH;

	MovieTexture BE_Movie_Texture;
	IEnumerator LoadOgvMovie_Co;

	public bool hasUnloadedAllAssets;

	void Start(){

		LoadOgvMovie_Co = LoadMovie_Seq ();
		StartCoroutine(LoadOgvMovie_Co);

	}

	public void PlayMovie(){
		
		StartCoroutine ("PlayMovieSeq");

	}

	/// <summary>
	/// The texture is read back from the material, so LoadMovie_Seq must have finished first. The
	/// wait loop has no timeout, so if the music never reports playing, the movie never starts.
	/// </summary>
	IEnumerator PlayMovieSeq(){

		MovieTexture texRef = GetComponent<Renderer> ().material.mainTexture as MovieTexture;

		GH.SoundRef.StopAmbience (myNamespace.Ambiences.BE_ZOOM_OUT, true, 2.5f);
		GH.SoundRef.PlayMusic (myNamespace.Musics.BE_MOVIE, true, 2.5f);

		// Make sure music is playing before we play the movie
		while (!GH.SoundRef.GetIsMovieMusicPlaying()) {

			yield return null;
		
		}

		texRef.Play();

		GH.ScreenFadeRef.StartFade (new Color (1f, 1f, 1f , 0f), 0.05f, 0.02f);
		GH.CameraRef.HideWhiteOut (true);

		yield return null;

	}

	IEnumerator LoadMovie_Seq(){

		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync("be_movie_ogv", "BE_Movie_NoSound", typeof(MovieTexture));
		if(request == null){
			Debug.Log("Request was null!");
			yield break;
		}
		yield return StartCoroutine(request);

		BE_Movie_Texture = request.GetAsset<MovieTexture>();
		GetComponent<Renderer>().material.mainTexture = BE_Movie_Texture;

		Debug.Log ("LOADING MOVIE OGV DONE");
		yield return null;

	}

	/// <summary>
	/// hasUnloadedAllAssets is false while unloading runs and true once done. Unload(true) also
	/// destroys objects already taken from the bundle.
	/// </summary>
	public void UnloadAllAssets(){
		hasUnloadedAllAssets = false;

		Debug.Log ("UNLOADING MOVIE OGV ------------------------------");
		StopCoroutine (LoadOgvMovie_Co);

		string error;
		LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle("be_movie_ogv", out error);

		if (bundle != null) {

			bundle.m_AssetBundle.Unload (true);
		}

		Caching.CleanCache ();
		BE_Movie_Texture = null;

		hasUnloadedAllAssets = true;
	}

	public void MoveToHidePosition(){
		
		transform.position = new Vector3(100f, 0f, 0f);

	}

}
