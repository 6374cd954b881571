/*
 * Forwards named achievement unlocks to SteamHandlerRef on GH. Each public method is a guard plus
 * one call: it forwards only when GH.GetIsSteamBuild() is true and SteamHandlerRef is assigned,
 * and otherwise does nothing. Start must run before any of them, since it fills GH by finding the
 * object named "GameHandler" when the field was not set in the Inspector.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour {
	public GameHandler GH;

	public AchievementHandler(){

	}

	// Use this for initialization
	public void Start () {
		if(GH == null){
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		}
	}

	public void GE_SetAchiev(){
		// The second test uses Unity's object-to-bool conversion, so an unassigned or destroyed
		// SteamHandlerRef counts as false and the call is skipped. Every method below repeats this
		// same guard.
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.GE_SetAchiev();
		}
	}

	public void CallDad_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.CallDad_SetAchiev();
		}
	}

	public void BEAlt_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.BEAlt_SetAchiev();
		}
	}

	public void BEBath_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.BEBath_SetAchiev();
		}
	}

	public void GEPhoneCall_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.GEPhoneCall_SetAchiev();
		}
	}
	public void ForcedSleep_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.ForcedSleep_SetAchiev();
		}
	}
	public void StayedHomeFirst_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.StayedHomeFirst_SetAchiev();
		}
	}
	public void SilencedWhite_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.SilencedWhite_SetAchiev();
		}
	}
	public void ReturnedFriNM_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.ReturnedFriNM_SetAchiev();
		}
	}
	public void AmyChatRM_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.AmyChatRM_SetAchiev();
		}
	}
	public void EatMonNM_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.EatMonNM_SetAchiev();
		}
	}
	public void JennyChatNM_SetAchiev(){
		if(GH.GetIsSteamBuild() && GH.SteamHandlerRef){
			GH.SteamHandlerRef.JennyChatNM_SetAchiev();
		}
	}
}
