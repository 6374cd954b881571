/*
 * Bathroom room: sets its trash days before base setup, plays the drip ambience and first-visit
 * narration, and plays trash narration on its trash day in the reality theme.
 */
using UnityEngine;

using myNamespace;

public class BathRoom : BaseRoom {
	public GameObject ShowerVolume;

	public override void Awake() {
		trashOneDay = WeekDay.WEDNESDAY;
		trashTwoDay = WeekDay.FRIDAY;
		base.Awake ();
		this.transform.name = "BathRoom";
	}

	public override void Start() {
		base.Start();
		GH.SoundRef.PlayAmbience(Ambiences.DRIP);
		if(!GH.NarrationTextRef.firstEnteredBRCheck)
            GH.NarrationTextRef.PlayFirstEnteredBR();
		if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY && GH.currentWeekday == this.trashOneDay && GH.CurrentState == GameState.GAME)
			GH.NarrationTextRef.PlayRM_TrashyRoomBR();

	}
	
	public override void Update() {
	
	}

}
