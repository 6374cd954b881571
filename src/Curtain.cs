/*
 * Plays the curtain sound through the GameHandler's sound system whenever PlayCurtainSFX is
 * called. Awake finds the GameHandler object by name and caches it for that call.
 */
using UnityEngine;

public class Curtain : MonoBehaviour {

	/** * * * * * * * * * * * * * * * * * * * * * *
	 * VARIABLES
	 * * * * * * * * * * * * * * * * * * * * * * */

	// PUBLIC
	public GameHandler GH;
 
	/** * * * * * * * * * * * * * * * * * * * * * *
	 * START
	 * * * * * * * * * * * * * * * * * * * * * * */

	void Awake () {
		GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
	}

	public void PlayCurtainSFX () {
		GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.GE_Curtain, GH.SoundRef.SFXRef.GE_CurtainVolume, 0);
	}
}
