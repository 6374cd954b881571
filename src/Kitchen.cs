/*
 * Kitchen room: sets its trash days and its own window intensities, and applies lighting instantly
 * on entry. It also restores dirty dishes to the sink and replays the flies loop when stored food
 * is old.
 */
using UnityEngine;
using myNamespace;

public class Kitchen : BaseRoom {
	public GameObject CounterVolume;
	public GameObject ChairVolume;
	public GameObject SinkVolume;

	public override void Awake() {
		trashOneDay = WeekDay.MONDAY;
		trashTwoDay = WeekDay.THURSDAY;
		base.Awake();
		this.transform.name = "Kitchen";
		// Set after base.Awake, so these replace the intensity that base.Awake read from the
		// window Light.
		this.windowDayIntensity = 3f;
		this.windowMorningIntensity = 5.5f;
		this.windowNightIntensity = 5f;
	}

	public override void Start() {
		base.Start();
		// Passing false writes the lights directly instead of easing them in.
		SetLightState(false);
		if(GH.plateIsDropped == false && GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null) {
			GH.WrapperRef.GameHUDScript.TurnOffInteractionText (MyNamespace.interactionTextArray[6], false, true);
		}
		if(GH.listOfDirtyPlates.Count > 0) {
			SinkVolume.GetComponent<KSinkVolume>().AddAllDirtyDish();
		}
		// BaseRoom.Start stops flies in other rooms; here they resume only for old food whose type
		// is not NONE.
		if(GH.GetFoodIsOld() == true && GH.typeOfFoodSave != GameHandler.typeOfFood.NONE) {
			PlayFliesAmb();
		}
        if(!GH.NarrationTextRef.firstEnteredKCheck)
            GH.NarrationTextRef.PlayFirstEnteredK();
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY && GH.currentWeekday == this.trashOneDay && GH.CurrentState == GameState.GAME)
            GH.NarrationTextRef.PlayRM_TrashyRoomK();
	}

	public override void Update () {
		base.Update();
	}

	public override void SetLightState(bool animate = true, bool allowArtificialLights = true) {
		base.SetLightState(animate, allowArtificialLights);
	}
}
