/*
 * Hallway room: on Start it offers or denies going to work, plays narration and blocks doorways
 * for endings or forced sleep. ReturnFromWork places the player at the doorway, opens the front
 * door and starts an automatic walk up that Update drives for about a second.
 * ReturnFromWorkFinished then restores control, closes the door, runs the forced-sleep check and
 * shows the HUD.
 */
using UnityEngine;
using myNamespace;

public class Hallway : BaseRoom {
	public GameObject FrontDoorGO;
	public GameObject ExitApartmentVolGO;
	public GameObject ClosedDoorBlockGO;
	public GameObject OpenDoorBlockGO;
	public GameObject EntranceSpawnGO;
	public GameObject DoorwayCoordGO;
	public GameObject ceilingLightGO;
	public GameObject livingRoomBlockGO;
	public GameObject kitchenBlockGO;
	public GameObject bathRoomBlockGO;

	protected bool moveUp;
	protected float returnCounter;
	protected float returnCounterMax = 1f;
	/// <summary>
	/// Guards OpenFrontDoor and CloseFrontDoor so repeated calls do not replay sounds, triggers or
	/// collider changes.
	/// </summary>
	protected bool frontDoorIsOpen;
	

	/// <summary>
	/// Trash days must be set before base.Awake reads them.
	/// </summary>
	public override void Awake() {
		trashOneDay = WeekDay.TUESDAY;
		trashTwoDay = WeekDay.SATURDAY;
		base.Awake();
		this.transform.name = "Hallway";
	}


	public override void Start() {
		base.Start();
		// The work choice is offered only while no ending has been chosen.
		if(GH.EndingHandlerRef.EndingChosen == false) {
			if(GH.WorkHandlerRef.CheckCanWork(true)) {
				GH.InteractionChoiceRef.CanGoToWork();
			}
			else {
				GH.InteractionChoiceRef.CanNotGoToWork();
			}
		}

		if(!GH.NarrationTextRef.firstEnteredHCheck)
            GH.NarrationTextRef.PlayFirstEnteredH();

		if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY && GH.currentWeekday == this.trashTwoDay && GH.CurrentState == GameState.GAME)
			GH.NarrationTextRef.PlayRM_TrashyRoomH();
		
		// In these two endings, once the letter is opened, the living room and kitchen doorways
		// are blocked.
		if(GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY || GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_ALT_END) {
			if(GH.EndingHandlerRef.hasOpenedLetter) {
				livingRoomBlockGO.SetActive(true);
				kitchenBlockGO.SetActive(true);
			}
		}
		CheckForcedSleepDoorBlocks();
	}

	public override void Update() {
		if(moveUp) {
			ReturnFromWorkWalkUp();
			returnCounter += Time.deltaTime;
			// With returnCounterMax at 1, the walk lasts just over one second of frames.
			if(returnCounter > returnCounterMax) {
				moveUp = false;
				ReturnFromWorkFinished();
			}
		}
	}

	public void ReturnFromWorkFinished() {
		this.PI.canMove = true;
		PAH.SetAnimation(AnimState_Normal.IDLE, AnimState_Scared.NONE, AnimState_Sad.NONE, AnimState_Event.NONE);
		GH.WrapperRef.SetCanPauseGame(true);
		CloseFrontDoor();
		GH.MentalFortitudeHandlerRef.CheckForcedSleep(true);
		// Depends on WeekDay enum order: days up to WEDNESDAY get the intro narration.
		if(GH.currentWeekday <= WeekDay.WEDNESDAY){
			GH.NarrationTextRef.PlayMFIntro_DC();
		}
		GH.WrapperRef.GameHUDScript.ShowTimeOnHUD(3f, true);
		GH.WrapperRef.GameHUDScript.ShowMentalFortitudeUI(player, false, 3f);
	}

	public override void ReturnFromWork() {
		Debug.Log("Returning from Work");
		this.player.GetComponent<PlayerInput>().SetCanInteract(true);

		player.transform.position = DoorwayCoordGO.transform.position;
		OpenFrontDoor();
		this.PAH.SetUpDirection();
		this.player.SetActive(true);
		// Movement starts last, after the door is open and the player is active and facing up.
		BeginMovingUp();
		this.GH.DidFoodGetOld();
	}

	public void BeginMovingUp() {
		PI.canMove = false;
		returnCounter = 0;
		moveUp = true;
	}

	public void ReturnFromWorkWalkUp() {
		this.PI.MovePlayerWithoutInput(PlayerDirection.UP, 0.5f, true);
	}

	public void OpenFrontDoor() {
		if(frontDoorIsOpen == false) {
			// The opposite door sound is stopped and this one played only when this sound is not
			// already playing.
			if(!GH.SoundRef.SFXRef.openDoor.isPlaying) {
				GH.SoundRef.SFXRef.StopSFX (GH.SoundRef.SFXRef.closeDoor);
				GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.openDoor, GH.SoundRef.SFXRef.openDoorVolume);
			}

			this.FrontDoorGO.GetComponent<Animator>().SetTrigger("Open");
			this.ClosedDoorBlockGO.GetComponent<BoxCollider2D>().enabled = false;
			this.player.GetComponent<PlayerInput>().frontBlocked = false;
			frontDoorIsOpen = true;
		}
	}

	public void CloseFrontDoor() {
		if(frontDoorIsOpen == true) {
			if(!GH.SoundRef.SFXRef.closeDoor.isPlaying) {
				GH.SoundRef.SFXRef.StopSFX (GH.SoundRef.SFXRef.openDoor);
				GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.closeDoor, GH.SoundRef.SFXRef.closeDoorVolume);
			}
			this.FrontDoorGO.GetComponent<Animator>().SetTrigger("Close");
			this.ClosedDoorBlockGO.GetComponent<BoxCollider2D>().enabled = true;
			frontDoorIsOpen = false;
		}
	}

	/// <summary>
	/// With no ending and mental fortitude not above the sleep limit, the bathroom and kitchen
	/// doorways are blocked.
	/// </summary>
	public void CheckForcedSleepDoorBlocks() {
		if(	GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE &&
			GH.MentalFortitudeHandlerRef.CheckIfMentalIsAboveSleepLimit() == false)
		{
			bathRoomBlockGO.SetActive(true);
			kitchenBlockGO.SetActive(true);
		}
	}
}
