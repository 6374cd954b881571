/*
 * Gives parameterless public entry points that forward to the PlayerAnimationHandler in animRef or
 * to the sound effects reached through its GH. Each method does nothing while animRef is null. The
 * sound methods also need GH, and the two needs methods check the whole chain down to SFXRef.
 */
using UnityEngine;

public class NormalAnimFuncInterface : MonoBehaviour {
	
	/// <summary>
	/// Every method reads this field. If it is left unassigned, all calls become no-ops instead of
	/// throwing.
	/// </summary>
	public PlayerAnimationHandler animRef;
	
	public void Call_SofaNap_MovedItems(){
		if(animRef != null){
			animRef.SofaNap_MovedItems();
		}
	}
	public void Call_SofaNap_NormalItems(){
		if(animRef != null){
			animRef.SofaNap_NormalItems();
		}
	}
	public void Call_PlayFootstepSFX(){
		if(animRef != null){
			animRef.PlayFootstepSFX();
		}
	}
	public void Call_BEAltEndStartWalking(){
		if(animRef != null){
			animRef.BE_AltEndStartWalking();
		}
	}
	public void Call_BEAltEndStoppedShaking(){
		if(animRef != null){
			animRef.BE_AltEndStoppedShaking();
		}
	}
	/// <summary>
	/// Despite its hallway name, this forwards to BE_AltEndOpenDoor, like the other alternative-end
	/// calls.
	/// </summary>
	public void Call_HallwayOpenDoor(){
		if(animRef != null){
			animRef.BE_AltEndOpenDoor();
		}
	}
	public void Call_BEAltEndStartShaking(){
		if(animRef != null){
			animRef.BE_AltEndStartShaking();
		}
	}
	/// <summary>
	/// The five bed calls pass the fixed indices 0 to 4, in the order MoveSheet1, MoveSheet2,
	/// PullSheetOver, LieDown and StandUp, and PlayBedSFX picks the sound from that index.
	/// </summary>
	public void Call_BedSFX_MoveSheet1(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBedSFX(0);
		}
	}
	public void Call_BedSFX_MoveSheet2(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBedSFX(1);
		}
	}
	public void Call_BedSFX_PullSheetOver(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBedSFX(2);
		}
	}
	public void Call_BedSFX_LieDown(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBedSFX(3);
		}
	}
	public void Call_BedSFX_StandUp(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBedSFX(4);
		}
	}
	/// <summary>
	/// The four loop calls only pass through. Nothing here tracks whether the loop is playing, so
	/// callers must keep the order start, adjust, stop.
	/// </summary>
	public void Call_BrushSFX_PlayIdle(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBrushTeethLoop();
		}
	}
	public void Call_BrushSFX_SlowIdle(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.BrushTeethLoopSlowDown();
		}
	}
	public void Call_BrushSFX_NormalizeIdle(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.BrushTeethLoopNormalize();
		}
	}
	public void Call_BrushSFX_StopIdle(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.StopBrushTeethLoop();
		}
	}
	public void Call_BrushSFX_Spit(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBrushTeethSpit();
		}
	}
	public void Call_BrushSFX_PutAway(){
		if(animRef != null && animRef.GH != null){
			animRef.GH.SoundRef.SFXRef.PlayBrushTeethPutDown();
		}
	}
	/// <summary>
	/// Unlike the earlier sound calls, which check only animRef and GH, this one also checks
	/// SoundRef and SFXRef before calling.
	/// </summary>
	public void Call_NeedsSFX_Hungry(){
		if(animRef != null && animRef.GH != null && animRef.GH.SoundRef != null && animRef.GH.SoundRef.SFXRef != null){
			animRef.GH.SoundRef.SFXRef.PlayNeedsHungry();
		}
	}
	public void Call_NeedsSFX_Tired(){
		if(animRef != null && animRef.GH != null && animRef.GH.SoundRef != null && animRef.GH.SoundRef.SFXRef != null){
			animRef.GH.SoundRef.SFXRef.PlayNeedsTired();
		}
	}
}
