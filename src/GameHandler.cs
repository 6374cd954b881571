/*
 * Runs the central controller of a day-by-day apartment life game: it adds the other gameplay
 * handlers to its own object, waits until each one it tracks has finished initialising, then loads
 * the save and opens the main menu, the start screen or a game in progress. A game clock in
 * seconds since midnight, advanced only through AddTime, drives the time-of-day bucket, day
 * rollover, weekday, weather, food spoilage, ending checks and narration triggers. Room, workspace
 * and kitchen-window scenes are swapped inside fade coroutines that destroy the old scene before
 * building the new one. Nearly all handler state is copied field by field into a binary save file
 * and read back in the same grouping.
 */
using System.Collections;
using UnityEngine;
using Tobii.EyeX.Client;
using UnityEngine.UI;
using myNamespace;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameHandler : MonoBehaviour {
	public Text versionTextRef;
	/// <summary>
	/// Key that, in a festival build, sends a player in GAME or WORKSPACE straight back to the main
	/// menu.
	/// </summary>
	protected KeyCode resetKey = KeyCode.U;
	/// <summary>
	/// Seconds of idle time counted in Update; any key press or mouse motion sets it back to zero.
	/// </summary>
	protected float festivalResetCounter = 0f;
	/// <summary>
	/// Idle limit in seconds. Once the counter reaches it, Update returns to the main menu, so a
	/// festival build left idle for 50 seconds resets itself.
	/// </summary>
	protected float festivalResetCounterMax = 50f; //FESTIVAL PLAN

	public static float originalWidth = 1280f;
	public static float originalHeight = 720f;
	public static int numOfPostItTexts = 20;
	public static int numOfNotebookTexts = 14;
	public static int numOfRatings = 4;

	// Text constants for the file output
	public string versionNumber = string.Empty;
	public string versionState = "Alpha Build ";

	//Overall GameState
	private bool isDoingLoad = false, isDoingSave = false;
	private bool isSettingRMStartValues = false;
	private bool isResettingAndRemoving = false;

	// Kitchen food storages - Initial Values
	public bool foodOnTable = false, foodIsOld = false;

	// Dish stack/Dirty dishes - Initial Values/Dish-Decided Variables
	private bool mfGameplayEnabled = true, mfUIEnabled = true;
	public List<GameObject> listOfDirtyPlates;
	/// <summary>
	/// Clock time in seconds at which the current food was made. A value of -1 means no food
	/// timestamp, and DidFoodGetOld skips any negative value.
	/// </summary>
	public int foodCreatedTime = -1;
	/// <summary>
	/// Shelf life in seconds that is added to foodCreatedTime to find when food turns old.
	/// DidFoodGetOld handles the case where that sum passes midnight.
	/// </summary>
	public int foodGetOldTime = 7200; //2 hours
	public typeOfFood typeOfFoodSave = typeOfFood.NONE;
	public foodPrepState foodPrepStateSave = foodPrepState.NONE;
	public foodEatenState foodEatenStateSave = foodEatenState.NONE;
	public bool plateIsDropped = false;
	public int maxDishStacks = 5;

	// Workspace Variables = START
	public int[] postItIndexesLeft; //If a post it is found at this index, it has not been used yet
	// Workspace Variables = END

	//Timers and general Bools
	public bool hasOngoingGame = false;
	
	//Rooms
	[HideInInspector]
	public GameObject HallwayPrefabRef, LivingRoomPrefabRef, KitchenPrefabRef, BathRoomPrefabRef, WorkspacePrefabRef, KitchenWindowPrefabRef;
	public GameObject CurrentRoom;
	public BaseRoom CurrentRoomScript;
	public GameObject WorkspaceGO;
	public Workspace WorkspaceScript;
	public GameObject KitchenWindowGO;
	public KitchenWindowHolder KitchenWindowScript;
	private string currentRoomName = "Hallway";
	protected string StartingRoom = "BathRoom";

	//Time and Date
	public timeOfDayEnum currentTimeOfDay = timeOfDayEnum.MORNING;
	public WeekDay currentWeekday = WeekDay.MONDAY;
	/// <summary>
	/// currentTime holds seconds since midnight. FormatTime keeps it below one day by taking off
	/// 86400 and moving the weekday forward each time it reaches 24 hours.
	/// </summary>
	public int currentTime = 0, numOfDaysPassed = 0; //Time in seconds
	/// <summary>
	/// Hour limits read by AddTime: before 6 is night, before 10 morning, before 17 day, before 21
	/// evening, and any time after that is late evening.
	/// </summary>
	protected int[] timesForChangingDayTime = new int[] {6, 10, 17, 21, 0}; //Hours
	protected WeekDay StartOnDay = WeekDay.SUNDAY;

	//States
	public GameState CurrentState;
	public bool hasSeenInteractTutorial = false;

	// DEMO
	protected int StartingTime = 0; //If 0, starts on morning, otherwise uses this value to decide the time of day
	/// <summary>
	/// When set, DelayedLoad skips the menus and starts a game at once through DelayedStart.
	/// </summary>
	protected bool SkipToGame = false;
	protected bool SkipFirstDiaryText = false;
	private bool SetRealityOnStart = false;
	private bool blockRealityInGE = false;

	/// <summary>
	/// Playthrough override applied after loading: -1 leaves the saved count as it is, 0 resets the
	/// count and forces the normal theme, and any positive value replaces the count.
	/// </summary>
	private int setNumOfPlaythroughsTo = -1;
	private bool useDemoEndScreen = false;
	public int SetNumOfPlaythroughsTo{get{return setNumOfPlaythroughsTo;}}

	// MILESTONE DEMO
	protected WeekDay finalDemoDay = WeekDay.WEDNESDAY;

	//GETTERS AND SETTERS
	public void SetCurrentRoomName (string name) {
		currentRoomName = name;
	}
	public string GetCurrentRoomName() {
		return currentRoomName;
	}
	public bool GetSetRealityOnStart () {
		return SetRealityOnStart;
	}
	public void SetSetRealityOnStart (bool enabled) {
		SetRealityOnStart = enabled;
	}
	public bool BlockRealityInGE {
		get{return blockRealityInGE;}
		set{blockRealityInGE = value;}
	}

	//Weather
	protected Weathers CurrentWeather = Weathers.CALM_CLEAR;

	//References
	[HideInInspector]
	public UIWrapper WrapperRef;
	[HideInInspector]
	public SoundHandler SoundRef;
	[HideInInspector]
	public StatHandler StatRef;
	[HideInInspector]
	public InteractionChoiceHandler InteractionChoiceRef;
	[HideInInspector]
	public TextTreeHandler TextTreeRef;
	[HideInInspector]
	public EventChanceHandler EventChanceRef;
	[HideInInspector]
	public PlayerHandler PlayerHandlerRef;
	[HideInInspector]
	public ScreenFade ScreenFadeRef;
	[HideInInspector]
	public CameraHandler CameraRef;
	[HideInInspector]
	public MouseInputBase MouseInputRef;
	[HideInInspector]
	public ThemeHandler ThemeHandlerRef;
	[HideInInspector]
	public NarrationTextHandler NarrationTextRef;
	[HideInInspector]
	public EndingHandler EndingHandlerRef;
	[HideInInspector]
	public WorkHandler WorkHandlerRef;
	[HideInInspector]
	public RelationshipHandler RelationshipHandlerRef;
	[HideInInspector]
	public DailyChoiceHandler DailyChoiceHandlerRef;
	[HideInInspector]
	public QualityHandler QualityHandlerRef;
	[HideInInspector]
	public MentalFortitudeHandler MentalFortitudeHandlerRef;
	[HideInInspector]
	public AchievementHandler AchievementHandlerRef;
	[HideInInspector]
	public AssetBundleHandler AssetBundleHandlerRef;
	[HideInInspector]
	public AnalyticsHandler AnalyticsHandlerRef;
	[HideInInspector]
	public SteamHandler SteamHandlerRef;

	protected bool SkipToMainMenu = true;
	protected bool SkipIntroCinematic = true;
	protected bool SkipDailyChoice = false, SetDailyAnswer = false;
	protected bool SkipDayCounter = true;
	protected bool HideMouseCursor = true;
	private bool allowSaving = true;
	private bool isSteamBuild = true;
	private bool showVersionText = true;
	
	// FESTIVAL & DEMO PLAN
	public bool TrailerMode = false;
	public bool allowDevButtons = false;
	protected bool festivalBuild = false;

    /// <summary>
    /// Read by other code through GetShowInteractTutorial. This class does not change it anywhere.
    /// </summary>
    private bool showInteractTutorial = true; // NM to have true, RM to have false
    public bool GetShowInteractTutorial()
    {
        return showInteractTutorial;
    }

	public bool GetIsFestivalBuild () {
		return festivalBuild;
	}

	// DEMO
	public int GetStartingTime () {
		return StartingTime;
	}

	// Dishes functions
	private void LoadDishes() {
		// Rebuilds the dirty-plate list from Resources. Random.Range on ints leaves out its upper
		// bound, so Range(1, 2) returns 1 and the loop runs for i = 0 and i = 1. Index 0 is even
		// and adds the small plate, index 1 is odd and adds the large one. The new list has room
		// for maxDishStacks entries.
		listOfDirtyPlates.Clear();
		listOfDirtyPlates = new List<GameObject>(maxDishStacks);

		for (int i = 0; i <= UnityEngine.Random.Range (1, 2); i++) {
			if (i % 2 != 0) {
				listOfDirtyPlates.Add (Resources.Load ("Prefabs/RoomAssets/Kitchen/Props/DirtyLargePlate") as GameObject);
			} else {
				listOfDirtyPlates.Add (Resources.Load ("Prefabs/RoomAssets/Kitchen/Props/DirtySmallPlate") as GameObject);
			}
		}
	}
	/// <summary>
	/// The stack counts as full once the list holds maxDishStacks or more entries. With the default
	/// of 5, the two plates added by LoadDishes leave the stack below the limit.
	/// </summary>
	public bool IsDishesMaxed() {
		if (listOfDirtyPlates.Count >= maxDishStacks) 
			return true;
		return false;
	}

	#region UNITY METHODS
	
	/// <summary>
	/// Turns the child Canvas on, shows the version label, and loads each room, workspace and
	/// kitchen-window prefab from Resources once so SwitchRoom and the create methods can
	/// instantiate them later. It also unpauses the global AudioListener.
	/// </summary>
	void Awake() {
		gameObject.transform.FindChild ("Canvas").gameObject.SetActive (true);

		// Versioning code
		if (showVersionText) {
			versionTextRef.text = versionState + " " + versionNumber; // Last num is build counter
		}

		HallwayPrefabRef = Resources.Load ("Prefabs/Rooms/Hallway") as GameObject;
		LivingRoomPrefabRef = Resources.Load ("Prefabs/Rooms/LivingRoom") as GameObject;
		KitchenPrefabRef = Resources.Load ("Prefabs/Rooms/Kitchen") as GameObject;
		BathRoomPrefabRef = Resources.Load ("Prefabs/Rooms/BathRoom") as GameObject;
		WorkspacePrefabRef = Resources.Load ("Prefabs/Workspace/WorkspaceGO") as GameObject;
		KitchenWindowPrefabRef = Resources.Load("Prefabs/KitchenWindow/KitchenWindowHolder") as GameObject;

		AudioListener.pause = false; // BETA RELEASE CHANGES
	}

	/// <summary>
	/// Looks up the scene objects named SoundHandler and Main Camera and adds every other handler
	/// as a component on this object. It gives each one, except the asset-bundle handler, a GH
	/// back-reference to this controller. Loading is handed to a coroutine because the handlers set
	/// hasRunInit only after their own start-up code has run.
	/// </summary>
	void Start() {
		//Find References
		if (HideMouseCursor) {
			Cursor.visible = false;
		}
		SoundRef = GameObject.Find ("SoundHandler").GetComponent<SoundHandler> ();
		SoundRef.GH = this;
		WrapperRef = this.gameObject.AddComponent<UIWrapper> ();
		WrapperRef.GH = this;
		StatRef = this.gameObject.AddComponent<StatHandler> ();
		StatRef.GH = this;
		InteractionChoiceRef = this.gameObject.AddComponent<InteractionChoiceHandler> ();
		InteractionChoiceRef.GH = this;
		TextTreeRef = this.gameObject.AddComponent<TextTreeHandler> ();
		TextTreeRef.GH = this;
		EventChanceRef = this.gameObject.AddComponent<EventChanceHandler> ();
		EventChanceRef.GH = this;
		PlayerHandlerRef = this.gameObject.AddComponent<PlayerHandler> ();
		PlayerHandlerRef.GH = this;
		CameraRef = GameObject.Find ("Main Camera").GetComponent<CameraHandler> ();
		CameraRef.GH = this;
		ThemeHandlerRef = this.gameObject.AddComponent<ThemeHandler> ();
		ThemeHandlerRef.GH = this;
		NarrationTextRef = this.gameObject.AddComponent<NarrationTextHandler>();
		NarrationTextRef.GH = this;
		EndingHandlerRef = this.gameObject.AddComponent<EndingHandler>();
		EndingHandlerRef.GH = this;
		WorkHandlerRef = this.gameObject.AddComponent<WorkHandler>();
		WorkHandlerRef.GH = this;
		RelationshipHandlerRef = this.gameObject.AddComponent<RelationshipHandler>();
		RelationshipHandlerRef.GH = this;
		DailyChoiceHandlerRef = this.gameObject.AddComponent<DailyChoiceHandler>();
		DailyChoiceHandlerRef.GH = this;
		QualityHandlerRef = this.gameObject.AddComponent<QualityHandler>();
		QualityHandlerRef.GH = this;
		MentalFortitudeHandlerRef = this.gameObject.AddComponent<MentalFortitudeHandler>();
		MentalFortitudeHandlerRef.GH = this;
		AchievementHandlerRef = this.gameObject.AddComponent<AchievementHandler>();
		AchievementHandlerRef.GH = this;
		AnalyticsHandlerRef = this.gameObject.AddComponent<AnalyticsHandler>();
		AnalyticsHandlerRef.GH = this;
		SteamHandlerRef = this.gameObject.AddComponent<SteamHandler>();
		SteamHandlerRef.GH = this;
		AssetBundleHandlerRef = this.gameObject.AddComponent<AssetBundleHandler>();

		// Started by name so that DelayedLoad runs across frames after Start has returned.
		StartCoroutine ("DelayedLoad");
	}

	#endregion

	/// <summary>
	/// Yields one frame at a time until the stat, interaction, text tree, player, camera, theme,
	/// narration, ending, relationship, daily choice, quality and mental fortitude handlers are
	/// each present and report hasRunInit. This order is required because Load writes saved values
	/// straight into those handlers.
	/// </summary>
	IEnumerator DelayedLoad() {
		while (StatRef == null) {
			yield return null;
		}
		while (!StatRef.hasRunInit) {
			yield return null;
		}
		while (InteractionChoiceRef == null) {
			yield return null;
		}
		while (!InteractionChoiceRef.hasRunInit) {
			yield return null;
		}
		while (TextTreeRef == null) {
			yield return null;
		}
		while (!TextTreeRef.hasRunInit) {
			yield return null;
		}
		while (PlayerHandlerRef == null) {
			yield return null;
		}
		while (!PlayerHandlerRef.hasRunInit) {
			yield return null;
		}
		while (CameraRef == null) {
			yield return null;
		}
		while (!CameraRef.hasRunInit) {
			yield return null;
		}
		while (ThemeHandlerRef == null) {
			yield return null;
		}
		while (!ThemeHandlerRef.hasRunInit) {
			yield return null;
		}
		while (NarrationTextRef == null) {
			yield return null;
		}
		while (!NarrationTextRef.hasRunInit) {
			yield return null;
		}
		while (EndingHandlerRef == null) {
			yield return null;
		}
		while (!EndingHandlerRef.hasRunInit) {
			yield return null;
		}
		while (RelationshipHandlerRef == null) {
			yield return null;
		}
		while (!RelationshipHandlerRef.hasRunInit) {
			yield return null;
		}
		while (DailyChoiceHandlerRef == null) {
			yield return null;
		}
		while (!DailyChoiceHandlerRef.hasRunInit) {
			yield return null;
		}
		while (QualityHandlerRef == null) {
			yield return null;
		}
		while (!QualityHandlerRef.hasRunInit) {
			yield return null;
		}
		while (MentalFortitudeHandlerRef == null) {
			yield return null;
		}
		while (!MentalFortitudeHandlerRef.hasRunInit) {
			yield return null;
		}

		// Load must come before the playthrough override so that the override takes priority over
		// the saved playthrough count.
		Load();
		if (setNumOfPlaythroughsTo == 0) {
			EndingHandlerRef.ResetNumOfPlaythroughs ();
			ThemeHandlerRef.SetThemeToNormal ();
		} else if (setNumOfPlaythroughsTo > 0) {
			EndingHandlerRef.SetNumOfPlaythroughs (setNumOfPlaythroughsTo);
		}

		// With the default flags (SkipToMainMenu true, SkipToGame false) the first branch runs and
		// opens the main menu. SkipToGame takes priority over SkipToMainMenu.
		if (SkipToMainMenu && !SkipToGame) {
			WrapperRef.CreateMainMenu (false);
		} else if (SkipToGame) {
			StartCoroutine("DelayedStart");
		} else {
			WrapperRef.CreateStartScreen ();
		}

		// Removes the loading screen only once the first menu or game has been set up.
		GameObject loadingScreen = GameObject.Find("LoadingScreen");
		Destroy(loadingScreen);

		ScreenFadeRef.gameObject.SetActive (true);

		yield return 0;
	}

	/// <summary>
	/// Waits one second, then, if no saved game is in progress, sets the starting clock.
	/// Random.Range(38, 55) gives 38 to 54 minutes, so the day starts between 06:38 and 06:54
	/// (23880 to 24840 seconds). A nonzero StartingTime is added as raw seconds instead and shown
	/// on the HUD.
	/// </summary>
	IEnumerator DelayedStart() {
		yield return new WaitForSeconds (1);
		if (!hasOngoingGame) {
			if (StartingTime == 0) {
				AddTime (60 * 60 * 6 + 60 * UnityEngine.Random.Range (38, 55), false, 1f, false, null, true); //Day 0 starts at 06:38/06:55
			} else {
				AddTime (StartingTime, true, 3, false, null, true);
			}
		}

		StartTest();
		yield return 0;
	}

	/// <summary>
	/// Builds a fresh game session: HUD, player, starting room, clock and mental fortitude display,
	/// and finally the GAME state. hasOngoingGame is set only when saving is allowed, which
	/// controls whether OnDisable writes a save.
	/// </summary>
	public void StartTest() { //STARTS A GAME, DON'T SKIP THIS
		ScreenFadeRef.StartFade(new Color(0,0,0,0), 0.01f, 1f);

		WrapperRef.CreateHUD ();
		if (allowSaving) {
			hasOngoingGame = true;
		}
		// numOfDaysPassed is the start day's enum value plus one, so its meaning depends on how
		// WeekDay is numbered.
		currentWeekday = StartOnDay;
		numOfDaysPassed = ((int)StartOnDay) + 1;
		CameraRef.UpdateCameraShakeLevel ();
		// The session always opens by building the Hallway prefab. PlacePlayer then receives
		// StartingRoom as the "came from" name, which decides where the player appears.
		CurrentRoom = ((GameObject)Instantiate (Resources.Load ("Prefabs/Rooms/Hallway"))); //Start in Hallway
		CurrentRoomScript = CurrentRoom.GetComponent<BaseRoom>();
		CurrentRoomScript.GH = this;
		CurrentRoomScript.CreatePlayer ();
		CurrentRoomScript.PlacePlayer (StartingRoom);
		// The game UI must be created before the time and mental fortitude displays are shown on
		// it.
		WrapperRef.GameHUDScript.CreateGameUI (); //Creates UI With Things To Shake
		WrapperRef.GameHUDScript.ShowTimeOnHUD (3, true, null);
		WrapperRef.GameHUDScript.ShowMentalFortitudeUI (CurrentRoomScript.player, false, 3);
		ChangeGameState (GameState.GAME);
	}

	/// <summary>
	/// Process.Kill ends the process at once and skips Unity's normal quit sequence, so shutdown
	/// callbacks such as OnDisable get no chance to run.
	/// </summary>
	public void ExitGame() { //Exits the application
		UnityEngine.Debug.Log ("EXITING GAME");
		Process.GetCurrentProcess ().Kill ();
	}

	// DEMO
	public bool GetUseDemoEndScreen() {
		return useDemoEndScreen;
	}

	#region FESTIVAL & PRESENTATIONS METHODS

	/// <summary>
	/// Idle watchdog that runs only in festival builds. Any input resets the counter, and so does a
	/// mouse input that currently cannot interact or a workspace with no mouse input. The counter
	/// only grows in GAME while the player can move, in WORKSPACE, or in PAUSE_MENU. Reaching the
	/// limit leaves the game for the main menu and closes the pause menu.
	/// </summary>
	public void Update () {
		if (festivalBuild) {
			if (Input.GetKeyDown (resetKey)) {
				if (CurrentState == GameState.GAME || CurrentState == GameState.WORKSPACE) {
					WrapperRef.GoToMainMenuFromGame (false);
					WrapperRef.RemovePauseMenu ();
				}
			}

			if (Input.anyKey || Input.GetAxis ("Mouse X") != 0 || Input.GetAxis ("Mouse Y") != 0) {
				ResetFestivalCounter ();
			}

			if (MouseInputRef != null) {
				if (!MouseInputRef.GetCanInteract ()) {
					ResetFestivalCounter ();
				}
			}

			if (CurrentState == GameState.WORKSPACE) {
				if (MouseInputRef == null) {
					ResetFestivalCounter ();
				}
			}

			if (CurrentState == GameState.GAME) {
				if (CurrentRoomScript != null) {
					if (CurrentRoomScript.player != null) {
						// Time spent in cutscenes or locked interactions, when the player cannot
						// move, does not count toward the idle reset.
						if (CurrentRoomScript.player.GetComponent<PlayerInput> ().canMove) {
							festivalResetCounter += Time.deltaTime;

							if (festivalResetCounter >= festivalResetCounterMax) {
								WrapperRef.GoToMainMenuFromGame (false);
								WrapperRef.RemovePauseMenu ();
							}
						}
					}
				}
			} else if (CurrentState == GameState.WORKSPACE) {
				festivalResetCounter += Time.deltaTime;
				if (festivalResetCounter >= festivalResetCounterMax) {
					WrapperRef.GoToMainMenuFromGame (false);
					WrapperRef.RemovePauseMenu ();
				}
			} else if (CurrentState == GameState.PAUSE_MENU) {
				festivalResetCounter += Time.deltaTime;
				if (festivalResetCounter >= festivalResetCounterMax) {
					WrapperRef.GoToMainMenuFromGame (false);
					WrapperRef.RemovePauseMenu ();
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// Called from Update on any input. It is public so that other code can also mark activity.
	/// </summary>
	public void ResetFestivalCounter () {
		festivalResetCounter = 0;
	}

	/// <summary>
	/// Stores the new state first and then applies that state's side effects: cursor visibility,
	/// music and ambience, and for some states a scene change. KITCHEN_WINDOW is accepted with no
	/// side effects, and an unknown state only logs.
	/// </summary>
	public void ChangeGameState (GameState newState) {
		CurrentState = newState;

		switch (CurrentState) {
		case GameState.GAME:
			WrapperRef.ToggleMouse (false);

			// Apartment music starts only while mental fortitude is above the sleep limit and the
			// call-dad sequence is not playing.
			if (MentalFortitudeHandlerRef.CheckIfMentalIsAboveSleepLimit() && !SoundRef.IsInCallDadSeq) {
				SoundRef.PlayMusic(Musics.APARTMENT, false, 5);
			}

			break;
		case GameState.WORKSPACE:
			WrapperRef.ToggleMouse (false);

			// Above the sleep limit, guitar music plays except on Thursday and Friday. Below it, a
			// sad ambience and a camera blackout are used instead. The office ambience plays in
			// both cases.
			if (MentalFortitudeHandlerRef.CheckIfMentalIsAboveSleepLimit ()) {
				if (currentWeekday != WeekDay.THURSDAY && currentWeekday != WeekDay.FRIDAY) {
					SoundRef.PlayMusic (Musics.OFFICE_GUITAR, true, 2);
				}
			} else {
				SoundRef.PlayAmbience (Ambiences.SAD, true, 3);
				CameraRef.ShowBlackOut (false);
			}
			SoundRef.PlayAmbience(Ambiences.OFFICE, true, 2);
			CreateWorkspace ();
			break;
		// Entering this state starts SwitchToWorkspace. That coroutine creates the day counter or
		// the daily choice UI, not the workspace itself.
		case GameState.DAY_TIME_COUNTER:
			WrapperRef.ToggleMouse (false);
			SoundRef.PauseCurrentMusic (true, 3);
			StartCoroutine ("SwitchToWorkspace");
			break;
		case GameState.MAIN_MENU:
			SoundRef.PrepareForMainMenuSound();
			break;
		case GameState.PAUSE_MENU:
			WrapperRef.ToggleMouse(true);
			break;
		case GameState.START_GAME_HELP:
			WrapperRef.ToggleMouse(true);
			SoundRef.StopAllMusicAndAmbience(false, 5);
			CameraRef.GetComponent<Camera>().backgroundColor = new Color(0,0,0);
			break;
		case GameState.CINEMATIC:
			WrapperRef.ToggleMouse (false);
			SoundRef.StopAllAmbiences(true, 4);
			break;
		case GameState.KITCHEN_WINDOW:
			break;
		default:
			UnityEngine.Debug.Log ("State not recognized in GameHandler -> ChangeGameState");
			break;
		}
	}

	/// <summary>
	/// Clears the room HUD, fades to black and waits two seconds past the fade time before
	/// destroying the room. Monday in any theme other than reality shows the day counter. Every
	/// other case goes to the daily choice screen, from which CreateWorkspace or ReturnHomeFromDC
	/// follows.
	/// </summary>
	public IEnumerator SwitchToWorkspace() {
		WrapperRef.GameHUDScript.RemoveRoomTexts ();
		WrapperRef.GameHUDScript.RemoveTimeFromHUD ();
		float fadeTime = ScreenFadeRef.StartFade (new Color (0, 0, 0, 1), 0.2f, 0.1f);
		yield return new WaitForSeconds (fadeTime + 2);
		RemoveCurrentRoom ();
		WrapperRef.GameHUDScript.RemoveInteractionMenues ();
		// Works out the late status before leaving for work. The returned value is not used here.
		WorkHandlerRef.CheckLateStatus ();
		if (currentWeekday == WeekDay.MONDAY && ThemeHandlerRef.CurrentTheme != Theme.REALITY) {
			WrapperRef.CreateDayCounter ();
		} else {
			WrapperRef.CreateDailyChoice ();
		}
	}

	/// <summary>
	/// Removes whichever of the day counter or daily choice screens is still open and instantiates
	/// the workspace only if none exists, so calling it again keeps the current instance.
	/// </summary>
	public void CreateWorkspace () {
		if (WrapperRef.DayCounterCanvas != null) {
			WrapperRef.RemoveDayCounter ();
		}
		if (WrapperRef.DailyChoiceUICanvas != null) {
			WrapperRef.RemoveDailyChoice ();
		}
		if (WorkspaceGO == null) {
			WorkspaceGO = Instantiate (WorkspacePrefabRef);
			WorkspaceScript = WorkspaceGO.GetComponent<Workspace>();
			WorkspaceScript.GH = this;
		}
	}

	/// <summary>
	/// Tears down the workspace. With shouldReturnHome false, which is the reset path, it only
	/// stops the workspace sounds and cleans up. With true it also moves the clock forward, resets
	/// the mid-day checks and interaction availability, and starts the walk home.
	/// </summary>
	public void RemoveWorkspace (bool shouldReturnHome = true) {
		if (WorkspaceGO != null) {
			if (!shouldReturnHome) {
				SoundRef.SFXRef.StopWorkspaceSFX();
			}
			WrapperRef.RemoveWorkspace ();
			Destroy (WorkspaceGO);
			WorkspaceGO = null;
			// The 'as' cast yields null for any mouse input that is not a workplace input, so only
			// the workspace's own mouse input is removed.
			if (MouseInputRef as MI_Workplace) {
				RemoveMouseInput ();
			}
			if (shouldReturnHome) {
				// On Monday the clock jumps to the return-from-work hour plus the average of two
				// draws in 15 to 24 minutes, using integer division. For draws of 20 and 18 that
				// is 38 / 2 = 19 minutes, or 1140 seconds. The stat change for a workday is also
				// applied.
				if (currentWeekday == WeekDay.MONDAY) { //set time to something a bit later matching work time
					currentTime = WorkHandlerRef.returnFromWorkHour;
					AddTime ((60 * ((UnityEngine.Random.Range (15, 25) + UnityEngine.Random.Range (15, 25)) / 2)), false, 1, false, null, true); //avgMins
					StatRef.StatChangeWork ();
				}
				MentalFortitudeHandlerRef.ResetMidDayCheckers ();
				InteractionChoiceRef.ResetTimeOfDayInteractions ();
				InteractionChoiceRef.CheckAndUpdateAll (false);

				StartCoroutine ("StartReturnHomeSequence");
			}
		}
	}

	/// <summary>
	/// Skips work from the daily choice screen: closes it if open, marks work as unavailable in the
	/// interaction choices, and runs the same return-home sequence used after work.
	/// </summary>
	public void ReturnHomeFromDC () {
		if (WrapperRef.DailyChoiceUICanvas != null) {
			WrapperRef.RemoveDailyChoice ();
		}

		InteractionChoiceRef.CanNotGoToWork ();
		StartCoroutine ("StartReturnHomeSequence");
	}

	public void SwitchToWindowSeq () {
		StartCoroutine ("SwitchToWindow");
	}

	/// <summary>
	/// Waits half a second, plus another 1.5 seconds if a fade is already running, so the two fades
	/// do not overlap. It then fades to black, swaps the room for the kitchen window and fades back
	/// in. canExit is set only after the fade-in finishes, so the player cannot leave the window
	/// mid-transition.
	/// </summary>
	private IEnumerator SwitchToWindow () {
		yield return new WaitForSeconds (0.5f);

		if (ScreenFadeRef.fadeIsRunning) {
			yield return new WaitForSeconds (1.5f);
		}

		float fadeTime = ScreenFadeRef.StartFade (new Color (0, 0, 0, 1), 0.1f, 0.1f);
		yield return new WaitForSeconds (fadeTime + 0.2f);
		CameraRef.ResetCameraPosition (true);
		RemoveCurrentRoom ();
        WrapperRef.GameHUDScript.RemoveInteractionMenues ();
		WrapperRef.GameHUDScript.RemoveDoorArrowTutorials ();
		CreateKitchenWindow ();
		yield return new WaitForSeconds (0.3f);
		fadeTime = ScreenFadeRef.StartFade (new Color (0, 0, 0, 0), 0.1f, 0.1f);
		yield return new WaitForSeconds (fadeTime + 0.5f);
		KitchenWindowScript.canExit = true;

		yield return 0;
	}

	/// <summary>
	/// Creates the window scene only if none exists and gives it the GH back-reference.
	/// </summary>
	public void CreateKitchenWindow () {
		if (KitchenWindowGO == null) {
			KitchenWindowGO = Instantiate (KitchenWindowPrefabRef);
			KitchenWindowScript = KitchenWindowGO.GetComponent<KitchenWindowHolder> ();
			KitchenWindowScript.GH = this;
		}
	}

	public void ReturnToKitchenFromWindow () {
		StartCoroutine ("ReturnToKitchenSequence");
	}

	/// <summary>
	/// Fades out, removes the window and rebuilds the kitchen with "Window" as the came-from
	/// placement, then fades in. It then applies a mental fortitude change that depends on the
	/// theme and the weekday.
	/// </summary>
	private IEnumerator ReturnToKitchenSequence () {
		float fadeTime = ScreenFadeRef.StartFade (new Color (0, 0, 0, 1), 0.1f, 0.1f);
		yield return new WaitForSeconds (fadeTime + 0.5f);
		CameraRef.ResetCameraPosition (true);
		CameraRef.ToggleCamIdle (true);
		RemoveKitchenWindow ();
		SwitchRoom ("Kitchen", "Window");
		yield return new WaitForSeconds (0.2f);
		ScreenFadeRef.StartFade (new Color (0, 0, 0, 0), 0.1f, 0.1f);

		if (ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			int mfChangeModded = 0;
			int mcChangeModded = 0;

			// In reality mode, Thursday to Saturday use the late-week values and other days the
			// early-week values.
			if (currentWeekday == WeekDay.THURSDAY || currentWeekday == WeekDay.FRIDAY || currentWeekday == WeekDay.SATURDAY) {
				mfChangeModded = MentalFortitudeHandlerRef.kitchenWindowLateWeekMF_RM;
				mcChangeModded = MentalFortitudeHandlerRef.kitchenWindowLateWeekMC_RM;
			} else {
				mfChangeModded = MentalFortitudeHandlerRef.kitchenWindowEarlyWeekMF_RM;
				mcChangeModded = MentalFortitudeHandlerRef.kitchenWindowEarlyWeekMC_RM;
			}
			// Every day except Sunday adds a per-day bonus scaled by the weekday's enum value plus
			// one. For example, an enum value of 2 with a daily modifier of 3 adds 9 to the
			// change.
			if (currentWeekday != WeekDay.SUNDAY) {
				mfChangeModded += (((int)currentWeekday + 1) * MentalFortitudeHandlerRef.kitchenWindowMF_DailyMFMod_RM);
			}

			MentalFortitudeHandlerRef.ChangeMentalFortitude (mfChangeModded, mcChangeModded, CurrentRoomScript.player, 0, true);

			// The message shown also depends on the day: Sunday and Monday share the base text,
			// Tuesday and Wednesday use the first reality variant, and Thursday to Saturday use
			// the second.
			if (currentWeekday == WeekDay.SUNDAY || currentWeekday == WeekDay.MONDAY) {
				WrapperRef.GameHUDScript.SetMentalFortitudeText (MentalFortitudeHandlerRef.mfTextKitchenWindow);
			} else if (currentWeekday == WeekDay.TUESDAY || currentWeekday == WeekDay.WEDNESDAY) {
				WrapperRef.GameHUDScript.SetMentalFortitudeText (MentalFortitudeHandlerRef.mfTextKitchenWindow_RM1);
			} else if (currentWeekday == WeekDay.THURSDAY || currentWeekday == WeekDay.FRIDAY || currentWeekday == WeekDay.SATURDAY) {
				WrapperRef.GameHUDScript.SetMentalFortitudeText (MentalFortitudeHandlerRef.mfTextKitchenWindow_RM2);
			}
		} else { //NM
			MentalFortitudeHandlerRef.ChangeMentalFortitude (MentalFortitudeHandlerRef.kitchenWindowMF_NM, MentalFortitudeHandlerRef.kitchenWindowMC_NM, CurrentRoomScript.player, 0, true);
			WrapperRef.GameHUDScript.SetMentalFortitudeText (MentalFortitudeHandlerRef.mfTextKitchenWindow);
		}

		// Adding zero seconds re-runs the time-of-day, HUD clock, ending and narration checks
		// without moving the clock forward.
		AddTime(0, true, 2, true, null, true);
		WrapperRef.SetCanPauseGame(true);
		WrapperRef.GameHUDScript.UpdateInteractionMenuSelections ();
		yield return 0;
	}

	/// <summary>
	/// Destroys the window and clears both references so CreateKitchenWindow can build a new one
	/// later.
	/// </summary>
	public void RemoveKitchenWindow () {
		if (KitchenWindowGO != null) {
			Destroy (KitchenWindowGO);
			KitchenWindowGO = null;
			KitchenWindowScript = null;
		}
	}

	/// <summary>
	/// Sets the GAME state, rebuilds the Hallway with the player placed at "Entrance", and hides
	/// the player while the screen fades in. The Hallway's ReturnFromWork then plays the return
	/// cinematic.
	/// </summary>
	protected IEnumerator StartReturnHomeSequence () {

		if (MentalFortitudeHandlerRef.CheckIfMentalIsAboveSleepLimit ()) {
			SoundRef.PlayMusic (Musics.APARTMENT, true, 1);
		}

		ChangeGameState(GameState.GAME);
		SwitchRoom("Hallway", "Entrance");
		CurrentRoomScript.player.SetActive (false);
		float fadeTime = ScreenFadeRef.StartFade (new Color (0, 0, 0, 0), 0.2f, 0.1f);
		yield return new WaitForSeconds (fadeTime+0.5f);
		CurrentRoom.GetComponent<Hallway> ().ReturnFromWork (); //Special Case: Input came from the InteractionChoiceHandler, passes cinematic call
	}

	#region Workspace Functionality

	/// <summary>
	/// Only one mouse input may exist at a time. If another one is still attached, this logs a
	/// warning and adds nothing.
	/// </summary>
	public void CreateWorkspaceMI () {
		if (MouseInputRef == null) {
			MouseInputRef = this.gameObject.AddComponent<MI_Workplace> ();
			MouseInputRef.GH = this;
		} else {
			UnityEngine.Debug.LogWarning ("Trying to create a MouseInput class while one still exists! None was created.");
		}
	}

	/// <summary>
	/// Destroys only the component, not the game object, and clears the reference so a new mouse
	/// input can be created afterwards.
	/// </summary>
	public void RemoveMouseInput () {
		Destroy (MouseInputRef);
		MouseInputRef = null;
	}

	#endregion

	#region Narrative Functionality

	#region Room Logic
	/// <summary>
	/// Replaces the current room. The old room's object name is passed to PlacePlayer so the player
	/// appears at the doorway they came through. With no current room, the placement argument is
	/// used in its place. The room name is stored before teardown so that save and food logic
	/// already see the new room.
	/// </summary>
	public void SwitchRoom(string newRoom, string placement = "Entrance", bool checkNarrative = false) {
		SetCurrentRoomName(newRoom);
		string oldRoomName;
		if (CurrentRoom != null) {
			oldRoomName = CurrentRoom.transform.name;
		} else {
			oldRoomName = placement;
		}

		SoundRef.StopRoomDependentAmbiences();  //For debugging when starting directly in a room without going through narration text
		if (CurrentRoom != null) {
			// Clears the player's pressed-button list before the room is destroyed, so held input
			// does not carry into the new room.
			CurrentRoomScript.player.GetComponent<PlayerInput>().EmptyPressedButtonsList();
			RemoveCurrentRoom();
		}

		// Recognised names are Hallway, LivingRoom, Kitchen and BathRoom. Each maps both to a
		// cached prefab and to the matching room component type in the switch below.
		if(newRoom == "Hallway") {
			CurrentRoom = ((GameObject)Instantiate (HallwayPrefabRef));
		} else if (newRoom == "LivingRoom") {
			CurrentRoom = ((GameObject)Instantiate (LivingRoomPrefabRef));
		} else if (newRoom == "Kitchen") {
			CurrentRoom = ((GameObject)Instantiate (KitchenPrefabRef));
		} else if (newRoom == "BathRoom") {
			CurrentRoom = ((GameObject)Instantiate (BathRoomPrefabRef));
		} else {
			UnityEngine.Debug.Log("THE ROOM COULD NOT BE FOUND, newRoom STRING CONTAINS ERROR IN GameHandler -> SwitchRoom()");
		}
		switch (newRoom) {
		case "Hallway":
			CurrentRoomScript = CurrentRoom.GetComponent<Hallway> ();
			break;
		case "Kitchen":
			CurrentRoomScript = CurrentRoom.GetComponent<Kitchen> ();
			break;
		case "LivingRoom":
			CurrentRoomScript = CurrentRoom.GetComponent<LivingRoom> ();
			break;
		case "BathRoom":
			CurrentRoomScript = CurrentRoom.GetComponent<BathRoom> ();
			break;
		default:
			UnityEngine.Debug.Log ("NO ROOM CLASS LOADED IN GameHandler -> SwitchRoom( string newRoom )");
			break;
		}
		// The new room gets its GH back-reference before it creates and places its own player.
		CurrentRoomScript.GH = this;
		CurrentRoomScript.CreatePlayer ();
		CurrentRoomScript.PlacePlayer (oldRoomName);
		// Once a HUD exists, it is pointed at the new player and its game UI is rebuilt for this
		// room.
		if (WrapperRef.GameHUDScript) {
			WrapperRef.GameHUDScript.GetPlayerRef ();
			WrapperRef.GameHUDScript.CreateGameUI (); //Creates empty tutorial shortcuts
		}
	}

	/// <summary>
	/// The single path through which game time moves, and only while no ending is active.
	/// FormatTime may roll the clock into the next day, and the time-of-day bucket is then worked
	/// out from the result. After that come the optional HUD display, ending check and narration
	/// check, then dust, food spoilage, work stress and missed-workday checks. For example, 0 plus
	/// 6h38m gives 23880 seconds, which is at least 21600 and below 36000, so the bucket is
	/// MORNING.
	/// </summary>
	public void AddTime(int time, bool alsoShowTime = false, float timeOnHUD = 3, bool checkNarrative = true, Transform customClockCoord = null, bool checkEnding = true) {
		if (EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
			currentTime += time;
			// Called for its rollover side effect: past 86400 seconds it takes off a day and moves
			// the weekday forward before the buckets below are compared.
			FormatTime(currentTime);

			if(currentTime < (3600 * timesForChangingDayTime[0])) {
				SetCurrentTimeOfDay (timeOfDayEnum.NIGHT);
			} else if (currentTime < (3600 * timesForChangingDayTime[1])) {
				SetCurrentTimeOfDay (timeOfDayEnum.MORNING);
			} else if (currentTime < (3600 * timesForChangingDayTime[2])) {
				SetCurrentTimeOfDay (timeOfDayEnum.DAY);
			} else if (currentTime < (3600 * timesForChangingDayTime[3])) {
				SetCurrentTimeOfDay (timeOfDayEnum.EVENING);
			} else if (currentTime < (60*60*25) ) {
				SetCurrentTimeOfDay (timeOfDayEnum.LATE_EVENING);
			}

			if (alsoShowTime && WrapperRef != null && WrapperRef.GameHUDScript != null) {
				WrapperRef.GameHUDScript.ShowTimeOnHUD (timeOnHUD, true, customClockCoord);
			}

			if (EndingHandlerRef && checkEnding) {
				EndingHandlerRef.CheckEndings (currentTime, currentWeekday);
			}
			// The ending is checked again here because CheckEndings above may have started an
			// ending, in which case narration is skipped.
			if (checkNarrative && EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
				CheckNarrationOnExit();
			}

			if (WrapperRef && WrapperRef.GameHUDScript) {
				// The living room's night clock is updated only when a HUD exists and the current
				// room script is named LivingRoom.
				if (CurrentRoomScript != null && CurrentRoomScript.name == "LivingRoom") { // UPDATE NIGHT CLOCK TIME
					LivingRoom livingRoom = (LivingRoom)CurrentRoomScript;
					livingRoom.UpdateNightClockTime();
				}
			}

			if (CurrentRoomScript != null) {
				CurrentRoomScript.CheckDust (false, false);
				DidFoodGetOld (); //if necessary
			}

			if (PlayerHandlerRef) {
				PlayerHandlerRef.CheckStressedForWork ();
			}

			if (CurrentRoom != null) {
				WorkHandlerRef.CheckWorkdayMissed ();
			}
			UnityEngine.Debug.Log ("Current Time: " + FormatTime (currentTime));
		}
	}

	/// <summary>
	/// Adds a random whole number of minutes. Random.Range on ints leaves out its maximum, so (5,
	/// 10) gives 5 to 9 minutes. Narration and ending checks are turned off, and since the HUD
	/// clock is not shown, its text is written directly from the new time.
	/// </summary>
	public void IncreaseCurrentTimeMinute(int amountOfMinutesMin, int amountOfMinutesMax) {
		int amountOfMinutes = UnityEngine.Random.Range(amountOfMinutesMin, amountOfMinutesMax);
		AddTime(amountOfMinutes*60, false, 0, false, null, false);
		if (WrapperRef.GameHUDScript != null) {
			if (WrapperRef.GameHUDScript.clockRef != null) {
				WrapperRef.GameHUDScript.clockRef.GetComponent<ClockUIHolder> ().timeAsText = FormatTime(currentTime);
			}
		}
		UnityEngine.Debug.Log ("Reality Event: Increased time with " + amountOfMinutes + " minutes.");
	}

	/// <summary>
	/// Narration checks run after a choice is made. Unlike CheckNarrationOnExit, it also checks
	/// work lateness, and it calls the primary text check with onlyUpdateChecker false. Nothing
	/// plays during forced sleep.
	/// </summary>
	public void CheckNarrationOnSelection(InteractionType intType = InteractionType.MAIN_STAT) { //Used for MH changes
		//Play early MH check narrations
		if (!MentalFortitudeHandlerRef.GetIsForcedSleep ()) {
			CheckMFSundayIntroNarration ();
			CheckMFTruePurposeNarration ();
			CheckMorningNarration ();
			CheckWorkNarration (intType);
			CheckPrimaryTextNarration (false);
		}
	}

	/// <summary>
	/// Narration checks run after time moves through AddTime: Sunday intro, primary text, morning,
	/// true purpose, mental fortitude level and needs, in that order, with nothing played during
	/// forced sleep.
	/// </summary>
	public void CheckNarrationOnExit () {
		if (!MentalFortitudeHandlerRef.GetIsForcedSleep ()) { //MH
			CheckMFSundayIntroNarration();
			CheckPrimaryTextNarration ();
			CheckMorningNarration ();
			CheckMFTruePurposeNarration ();
			CheckMFValueNarration ();
			CheckNeedsNarration ();
		}
	}

	/// <summary>
	/// Before 15:00 the evening-text flag is cleared so the next evening can play again. From 16:00
	/// onward, if the flag is still clear and forced-sleep effects are off, the text plays. Reality
	/// mode plays the primary text on every day except Saturday and Sunday. Normal mode plays
	/// general text on Monday and Tuesday and primary text Wednesday to Friday. Nothing fires
	/// between 15:00 and 16:00.
	/// </summary>
	public void CheckPrimaryTextNarration (bool onlyUpdateChecker = false) {
		if (currentTime < (3600*15)) {
			NarrationTextRef.hasPlayedEveningText = false;
		}

		if (onlyUpdateChecker) {
			return;
		}

		if (MentalFortitudeHandlerRef.GetForcedSleepEffectsActive () == false) {
			if (currentTime >= (3600 * 16)) {
				if (!NarrationTextRef.hasPlayedEveningText) {

					if (ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
						if (currentWeekday != WeekDay.SATURDAY && currentWeekday != WeekDay.SUNDAY) {
							NarrationTextRef.PlayPrimaryText();
						}

					} else {
						if (currentWeekday == WeekDay.MONDAY || currentWeekday == WeekDay.TUESDAY) {
							NarrationTextRef.PlayGeneralText();
						}
						if (currentWeekday == WeekDay.WEDNESDAY || currentWeekday == WeekDay.THURSDAY || currentWeekday == WeekDay.FRIDAY) {
							NarrationTextRef.PlayPrimaryText();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Between 06:00 and 10:00 inclusive (21600 to 36000 seconds) the morning intro is requested.
	/// At any other time its read flag is cleared so that it can play the next morning.
	/// </summary>
	public void CheckMorningNarration() {
		if (MentalFortitudeHandlerRef.GetForcedSleepEffectsActive () == false) {
			if (currentTime >= (3600 * 6) && currentTime <= (3600 * 10)) {
				NarrationTextRef.PlayMorningIntro ();
			} else {
				NarrationTextRef.hasReadMorningIntro = false;
			}
		}
	}

	/// <summary>
	/// When the player is late, the very-late narration is tried first, and the ordinary late
	/// narration for the given interaction type plays only if the very-late one reports that it did
	/// not play.
	/// </summary>
	public void CheckWorkNarration(InteractionType intType = InteractionType.MAIN_STAT) {
		WorkTimeStatus status = WorkHandlerRef.CheckLateStatus ();
		if (status != WorkTimeStatus.NOT_LATE) {
			if (NarrationTextRef.PlayWorkVeryLate () == false)
				NarrationTextRef.PlayWorkLate (intType);
		}
	}

	public void CheckMFSundayIntroNarration () {
		if (currentWeekday == WeekDay.SUNDAY) {
			NarrationTextRef.PlayMFIntro_Sunday ();
		}
	}

	/// <summary>
	/// Plays only from Wednesday to Friday, and only once mental fortitude reaches the true-purpose
	/// limit.
	/// </summary>
	public void CheckMFTruePurposeNarration () {
		if (currentWeekday == WeekDay.FRIDAY || currentWeekday == WeekDay.THURSDAY || currentWeekday == WeekDay.WEDNESDAY) {
			if (MentalFortitudeHandlerRef.GetMentalFortitudeStat () >= MentalFortitudeHandlerRef.mfTruePurposeNarrationLimit) {
				NarrationTextRef.PlayMFTruePurpose ();
			}
		}
	}

	/// <summary>
	/// Chooses a narration by distance from the call-dad requirement and the forced-sleep limit. In
	/// normal mode the bands are closed: with a requirement of 100, the high text covers 90 to 99,
	/// the light low text covers limit+10 to limit+20, and the severe low text covers limit to
	/// limit+9. Reality mode uses open bands, so any value from 90 upward counts as high and any
	/// value up to limit+20 counts as low.
	/// </summary>
	public void CheckMFValueNarration () {
		int tempMF = MentalFortitudeHandlerRef.GetMentalFortitudeStat ();
		if (ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			if (tempMF >= (MentalFortitudeHandlerRef.callDadReq - 10)) { //If 10 or less away from Call Dad, play this narration
				NarrationTextRef.PlayRM_MFHigh ();
			} else if (tempMF <= (MentalFortitudeHandlerRef.forcedSleepLimit + 20)) {
				NarrationTextRef.PlayRM_MFLow ();
			}
		} else { //NM
			if (tempMF >= (MentalFortitudeHandlerRef.callDadReq - 10) && tempMF < MentalFortitudeHandlerRef.callDadReq) {
				NarrationTextRef.PlayMFHigh ();
			} else if (tempMF <= (MentalFortitudeHandlerRef.forcedSleepLimit + 20) && tempMF >= (MentalFortitudeHandlerRef.forcedSleepLimit + 10)) {
				NarrationTextRef.PlayMFLow_Light ();
			} else if (tempMF <= (MentalFortitudeHandlerRef.forcedSleepLimit + 9) && tempMF >= MentalFortitudeHandlerRef.forcedSleepLimit) {
				NarrationTextRef.PlayMFLow_Severe ();
			}
		}
	}

	public void CheckNeedsNarration () {
		//Only plays stat texts if player is not very late for work!
		if (WorkHandlerRef.CheckLateStatus () != WorkTimeStatus.VERY_LATE) {
			// Collects each need that is currently critical, up to three, and plays one of them at
			// random. The named narration methods check the stat again before playing.
			List<string> statsToPlay = new List<string> (3);

			if (StatRef.GetIsStarved ()) {
				statsToPlay.Add ("Starved");
			}
			if (StatRef.GetIsExhausted ()) {
				statsToPlay.Add ("Exhausted");
			}
			if (StatRef.GetIsDirty ()) {
				statsToPlay.Add ("Dirty");
			}
			statsToPlay.TrimExcess ();

			// When the list is empty, Range(0, 0) returns 0, the loop has nothing to iterate over,
			// and nothing plays.
			int indexToUse = UnityEngine.Random.Range (0, statsToPlay.Count);

			int i = 0;
			foreach (string statName in statsToPlay) {
				if (i == indexToUse) {
					if (statName == "Starved") {
						PlayHungryNarration ();
					} else if (statName == "Exhausted") {
						PlaySleepyNarration ();
					} else if (statName == "Dirty") {
						PlayDirtyNarration ();
					}
					break;
				}
				i++;
			}
		}
	}

	/// <summary>
	/// Reality mode only, during the DAY bucket: Monday, Wednesday and Friday each use their own
	/// humming variant index, 0, 1 or 2.
	/// </summary>
	public void CheckRMHummingNarration () {
		if (ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
			if (currentTimeOfDay == timeOfDayEnum.DAY) {
				if (currentWeekday == WeekDay.MONDAY) {
					NarrationTextRef.PlayRM_ShortHumming (0);
				} else if (currentWeekday == WeekDay.WEDNESDAY) {
					NarrationTextRef.PlayRM_ShortHumming (1);
				} else if (currentWeekday == WeekDay.FRIDAY) {
					NarrationTextRef.PlayRM_ShortHumming (2);
				}
			}
		}
	}

	/// <summary>
	/// The hunger line plays only if the player is starved and there is either no food on the table
	/// or the food there has gone old.
	/// </summary>
	public void PlayHungryNarration () {
		if (StatRef.GetIsStarved ()) {
			if (!foodOnTable || GetFoodIsOld ()) {
				NarrationTextRef.PlayHunger ();
			}
		}
	}
    
	public void PlaySleepyNarration () {
		if (StatRef.GetIsExhausted ()) {
			NarrationTextRef.PlaySleepy ();
		}
	}

	public void PlayDirtyNarration () {
		if (StatRef.GetIsDirty ()) {
			NarrationTextRef.PlayDirty ();
		}
	}

	/// <summary>
	/// Only in the DAY or EVENING buckets, replays the narration tied to the last daily choice. The
	/// question id picks the method, and the stored answer is passed to every case except Monday.
	/// "None" means no choice has been made yet.
	/// </summary>
	public void CheckDailyChoiceNarration () {
		if (currentTimeOfDay == timeOfDayEnum.EVENING || currentTimeOfDay == timeOfDayEnum.DAY) {
			DailyChoiceHandler.DailyChoiceItem dcItem = DailyChoiceHandlerRef.GetLastDC ();
			if (dcItem.question != "None") {
				switch (dcItem.question) {
				case ("Mon"):
					NarrationTextRef.PlayDCMonday();
					break;
				case("Thu"):
					NarrationTextRef.PlayDCThursday(dcItem.answer);
					break;
				case("Fri"):
					NarrationTextRef.PlayDCFriday(dcItem.answer);
					break;
				case("1"):
					NarrationTextRef.PlayDCNum1(dcItem.answer);
					break;
				case("2"):
					NarrationTextRef.PlayDCNum2(dcItem.answer);
					break;
				case("3"):
					NarrationTextRef.PlayDCNum3(dcItem.answer);
					break;
				case("4"):
					NarrationTextRef.PlayDCNum4(dcItem.answer);
					break;
				case("5"):
					NarrationTextRef.PlayDCNum5(dcItem.answer);
					break;
				default:
					UnityEngine.Debug.Log("Last DC Question not found when loading Narration!");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Forwards the call only while a game HUD exists.
	/// </summary>
	public void UpdateInteractionTexts() {
		if (WrapperRef.GameHUDScript != null) {
			WrapperRef.GameHUDScript.UpdateInteractionTexts ();
		}
		//updates texts only if hud is active, otherwise nothing was made
	}

	/// <summary>
	/// Hour values that match the limits in timesForChangingDayTime.
	/// </summary>
	public enum LightTimes {NIGHT = 0, MORNING = 6, DAY = 10, EARLY_EVENING = 17, LATE_EVENING = 21}
	/// <summary>
	/// Bucket order used for comparisons and saving. It is a different order from LightTimes.
	/// </summary>
	public enum timeOfDayEnum {MORNING = 0, DAY = 1, EVENING = 2, LATE_EVENING = 3, NIGHT = 4}
	/// <summary>
	/// Acts only when the bucket really changes. The BGM update receives the new bucket and the old
	/// one before currentTimeOfDay is overwritten, so that assignment must stay after the call.
	/// Window looks and lights then follow, with lights forced to blackout while the player is
	/// sleeping, and each bucket applies its own music and ambience changes.
	/// </summary>
	public void SetCurrentTimeOfDay(timeOfDayEnum newTime){
		if (currentTimeOfDay != newTime) {
			PlayerHandlerRef.ResetTimeOfDayVariables();
			if (CurrentRoom != null) {SoundRef.UpdateApartmentBGM(newTime, currentTimeOfDay);}
			currentTimeOfDay = newTime;

			if (CurrentRoomScript) {
				CurrentRoomScript.UpdateWindowLooksAndSounds();

				if (PlayerHandlerRef.isSleeping) {
					CurrentRoomScript.SetLightState(true, false); //Always blackout if sleeping
				} else {
					CurrentRoomScript.SetLightState (true, true);
				}
			}

				switch (currentTimeOfDay) {
				case (timeOfDayEnum.MORNING):
					SoundRef.ResetApartmentMusicTimes();
					SoundRef.StopAmbience (Ambiences.NIGHT, true, 3);
					if (CurrentState == GameState.GAME) {
						SoundRef.PlayMusic (Musics.APARTMENT, true, 3);
					}
					break;
				case (timeOfDayEnum.DAY):
					// Mid-day checks reset when DAY begins. Day ambience starts only in the living
					// room or kitchen and only in calm clear weather.
					MentalFortitudeHandlerRef.ResetMidDayCheckers ();
					if (CurrentRoom != null) {
						if (CurrentRoom.name == "LivingRoom" || CurrentRoom.name == "Kitchen") {
							if (CurrentWeather == Weathers.CALM_CLEAR) {
								SoundRef.PlayAmbience (Ambiences.DAY, true, 1);
							}
						}
					}
					break;
				case (timeOfDayEnum.EVENING):
					SoundRef.StopAmbience (Ambiences.DAY, true, 3);
					break;
				case (timeOfDayEnum.LATE_EVENING):
					break;
				// Night ambience starts only in the living room or kitchen. Apartment music stops
				// whether or not a room exists.
				case (timeOfDayEnum.NIGHT):
					if (CurrentRoom != null) {
						UnityEngine.Debug.Log ("Updating and playing new Night Amb");

						if (CurrentRoom.name == "LivingRoom" || CurrentRoom.name == "Kitchen") {
							SoundRef.PlayAmbience(Ambiences.NIGHT, true, 2);
						}
					}
					SoundRef.StopCurrentMusic(true, 3);
					break;
				default:
					UnityEngine.Debug.Log ("The time of day received in SetCurrentTimeOfDay in GameHandler is not recognized");
					break;
				}
		}
	}

	/// <summary>
	/// Formats seconds as hours and two-digit minutes with no seconds part, such as 23880 becoming
	/// "6:38". It also rolls the day over: at 24 hours or more it raises numOfDaysPassed, moves the
	/// weekday forward and takes 86400 from currentTime. For 90000 seconds that gives "1:00" and a
	/// clock of 3600. Each call rolls over at most one day.
	/// </summary>
	public string FormatTime (int timeInSeconds) {
		uint seconds = (uint)Mathf.Floor (timeInSeconds);
		uint hours = (uint)Mathf.Floor (seconds / 3600);
		uint minutes = (seconds - (hours*3600)) / 60;
		if (hours >= 24 && minutes >= 0) {
			numOfDaysPassed++;
			IncreaseCurrentWeekday ();
			hours -= 24;
			currentTime -= (60*60*24);
			UnityEngine.Debug.Log ("Current day turned to: " + numOfDaysPassed);
		}
		string hoursString = hours.ToString ();
		string minutesString =  minutes.ToString ();
		string secondsString = string.Empty;

		if(minutes < 10){
			minutesString = ":0" + minutes.ToString();
		} else {
			minutesString = ":" + minutes.ToString();
		}
		return (hoursString + minutesString + secondsString);
	}

	public void IncreaseCurrentWeekday () {

		// Random.Range on floats includes both ends, so a draw of 0.6 or less (about 60%) gives
		// calm clear weather and any higher draw gives rain.
		float tempWeatherNum = UnityEngine.Random.Range (0f, 1f);

		if (tempWeatherNum <= 0.6) {
			SetWeather (Weathers.CALM_CLEAR);
		} else if (tempWeatherNum <= 1) {
			SetWeather (Weathers.RAIN);
		} 
		// Stats are sent at every day change, before the weekday moves forward.
		AnalyticsHandlerRef.SendStats ();

		// Sunday wraps to Monday. Every other day moves to the next enum value.
		if (currentWeekday == WeekDay.SUNDAY) {
			currentWeekday = WeekDay.MONDAY;
		} else {
			currentWeekday = ((WeekDay)(((int)currentWeekday) + 1));
		}

		// Per-day resets across the event, narration, text tree, camera shake, player and work
		// handlers run after the weekday has changed, so each of them sees the new day.
		EventChanceRef.ResetDailyEventVariables (); //Daily events reset
		NarrationTextRef.ResetWorkLateCounters (); //ReminderNarration reset
		TextTreeRef.ResetWeekdayTTChecks ();
		CameraRef.UpdateCameraShakeLevel ();
		PlayerHandlerRef.ResetOncePerDayVariables ();
		WorkHandlerRef.ResetDailyWorkChecks ();
		// The hospital-day check runs for weekdays whose enum value is at or below FRIDAY, and
		// also on Sunday.
		if (currentWeekday <= WeekDay.FRIDAY || currentWeekday == WeekDay.SUNDAY) {
			StatRef.CheckHospitalDayIncreases ();
		}
	}

	/// <summary>
	/// Stops footsteps and the sound effects of the room being removed, picked by the room object's
	/// name, and then destroys it. CurrentRoomScript is cleared, but CurrentRoom still refers to
	/// the destroyed object until SwitchRoom assigns a new one.
	/// </summary>
	public void RemoveCurrentRoom() {
		if (CurrentRoom != null) {
			SoundRef.SFXRef.StopFootstepSFX ();
			if (CurrentRoom.name == "Kitchen") {
				SoundRef.SFXRef.StopKitchenSFX ();
			}
			if (CurrentRoom.name == "Hallway") {
				SoundRef.SFXRef.StopHallwaySFX ();
			}
			if (CurrentRoom.name == "LivingRoom") {
				SoundRef.SFXRef.StopLivingRoomSFX ();
			}
			if (CurrentRoom.name == "BathRoom") {
				SoundRef.SFXRef.StopBathRoomSFX ();
			}
			Destroy (CurrentRoom);
			CurrentRoomScript = null;
		}
	}

	/// <summary>
	/// Any value outside the seven days logs a warning and returns "No Data".
	/// </summary>
	public string GetCurrentWeekdayString () {
		if (currentWeekday == WeekDay.MONDAY) {
			return "Monday";
		} else if (currentWeekday == WeekDay.TUESDAY) {
			return "Tuesday";
		} else if (currentWeekday == WeekDay.WEDNESDAY) {
			return "Wednesday";
		} else if (currentWeekday == WeekDay.THURSDAY) {
			return "Thursday";
		} else if (currentWeekday == WeekDay.FRIDAY) {
			return "Friday";
		} else if (currentWeekday == WeekDay.SATURDAY) {
			return "Saturday";
		} else if (currentWeekday == WeekDay.SUNDAY) {
			return "Sunday";
		}

		UnityEngine.Debug.LogWarning ("Did not recognize the currentWeekday in GetCurrentWeekdayString");
		return "No Data";
	}

	/// <summary>
	/// Stores the weather and refreshes the current room's windows straight away, so a change made
	/// during a day rollover shows without waiting for a room switch.
	/// </summary>
	public void SetWeather (Weathers newWeather) {
		CurrentWeather = newWeather;
		UnityEngine.Debug.Log("Weather set to: " + newWeather.ToString());
		if (CurrentRoomScript) {
			CurrentRoomScript.UpdateWindowLooksAndSounds(true);
		}
	}
	public Weathers GetWeather () {
		return CurrentWeather;
	}

	public WeekDay GetFinalDemoDay () { //Wednesdsay is last day in narrative demo (can still play the rest of days with debug buttons)
		return finalDemoDay;
	}


	#endregion Narration Logic

	#region Food/Stats Logic

	#region Food-Declaration Variables

	/// <summary>
	/// Food enums saved as they are by Save and Load. Each starts at NONE or PREPARE = 0, and
	/// foodPrepState places NONE last.
	/// </summary>
	public enum foodEatenState {NONE = 0, LITTLE = 1, MEDIUM = 2, A_LOT = 3, DONE = 4}
	public enum typeOfFood {NONE = 0, BREAKFAST = 1, LUNCH = 2, DINNER = 3, SNACK = 4}
	public enum foodPrepState {PREPARE = 0, EARLY = 1, MID = 2, LATE = 3, DONE = 4, NONE = 5} //DONE is for testing purposes
	#endregion

	#region Food-Preparation Logic

	/// <summary>
	/// Marks table food as old once its shelf life has passed, but only while no ending has been
	/// chosen. If creation time plus shelf life fits inside the day, food turns old at that time:
	/// made at 72000 (20:00), it turns old at 79200. If the sum passes midnight, the wrapped time
	/// is used instead: made at 82800 (23:00), it turns old once the clock is at 3600 or later and
	/// still before 82800.
	/// </summary>
	public void DidFoodGetOld() {
		if (!EndingHandlerRef.EndingChosen) {
			bool foodGotOld = false;
			// Needs food on the table, a valid timestamp of zero or more, and food that is not
			// already old, so spoilage happens once per serving.
			if (foodOnTable && foodCreatedTime >= 0 && !foodIsOld) {
				
				if (foodGetOldTime + foodCreatedTime <= (60 * 60 * 24)) {
					//Food is supposed to go bad on the same day it was created
					if (currentTime >= foodGetOldTime + foodCreatedTime) {
						foodGotOld = true;
					}
				} else {
					//Food is supposed to go bad on the next day
					if (currentTime >= ((foodGetOldTime + foodCreatedTime) - (60 * 60 *24)) && currentTime < foodCreatedTime) {
						foodGotOld = true;
					}

				}
			}
			// Once food turns old, the table interaction is updated, the HUD menu is refreshed
			// unless forced sleep is active, and in the kitchen the flies ambience and flies
			// effect start.
			if (foodGotOld) {
				foodIsOld = true;
				InteractionChoiceRef.CheckAndSetCleanTable (); //Allows you to eat the food with your hands when it gets OLD
				if (!MentalFortitudeHandlerRef.GetIsForcedSleep ()) {
					WrapperRef.GameHUDScript.UpdateInteractionMenuSelections ();
				}

				if (currentRoomName == "Kitchen") {
					Kitchen tempKitchen = (Kitchen)CurrentRoomScript;
					tempKitchen.PlayFliesAmb ();
					tempKitchen.ChairVolume.GetComponent<KChairVolume> ().CreateFlies ();
				}
			}
		}
	}

	public bool GetFoodIsOld () {
		return foodIsOld;
	}
	public void SetFoodIsOld (bool isOld) {
		foodIsOld = isOld;
	}

	/// <summary>
	/// Full in-memory reset after a game ends or is abandoned. The flag stays true for the whole
	/// method so that other code can detect the reset through GetIsResettingAndRemoving.
	/// </summary>
	public void ResetAndRemove () { //ForcedSleepToSleep
		// DECLARATIONS

		isResettingAndRemoving = true;
		// Variables are reset before the scene teardown. Calling RemoveWorkspace with false stops
		// its sounds without starting the return-home sequence.
		InitializeGameVariables();

		RemoveCurrentRoom();
		RemoveWorkspace(false);

		if (PlayerHandlerRef) {
			PlayerHandlerRef.SetSad (false, false, false, false, true, true);
			PlayerHandlerRef.SetScared (false, false, false);
		}

		if (WrapperRef) {
			WrapperRef.RemoveHUD ();
			WrapperRef.RemovePauseMenu ();
		}
		if (ScreenFadeRef) {
			ScreenFadeRef.StartFade (new Color (0, 0, 0, 0), 0.01f, 1);
		}

		// Camera shake returns to its first level, and any white or black overlay is hidden
		// without a fade.
		if (CameraRef) {
			CameraRef.SetShakeRating_1 ();
			CameraRef.HideWhiteOut (false);
			CameraRef.HideBlackOut (false);
		}

		isResettingAndRemoving = false;
	}

	/// <summary>
	/// Puts the clock, day, weekday, food, dish and tutorial state back to new-game values, then
	/// asks each existing handler to reset. Each handler call is null-checked, so this can run even
	/// if some handlers are missing.
	/// </summary>
	public void InitializeGameVariables() { //ForcedSleepToSleep
		// DECLARATIONS
		currentTime = 0;
		numOfDaysPassed = 0;
		currentWeekday = WeekDay.MONDAY;
		typeOfFoodSave = typeOfFood.NONE;
		foodPrepStateSave = foodPrepState.NONE;
		foodEatenStateSave = foodEatenState.NONE;
		foodOnTable = false;
		foodCreatedTime = -1;
		foodIsOld = false;
		plateIsDropped = false;
		hasSeenInteractTutorial = false;

        // Dish stack/Dirty dishes - Initial Values/Dish-Decided Variables
        LoadDishes();

		// Handlers
		if (ThemeHandlerRef && !GetSetRealityOnStart()) {
			// Normal theme is forced unless the game is set to begin in reality mode.
			ThemeHandlerRef.SetThemeToNormal(); //PART OF NM/RM SWITCHING CODE
		}
		if (MentalFortitudeHandlerRef) {
			MentalFortitudeHandlerRef.ResetStats();
		}
		if (DailyChoiceHandlerRef) {
			DailyChoiceHandlerRef.ResetDailyChoiceAnswersArray();
			DailyChoiceHandlerRef.ResetAvailableDailyChoicesArray();
		}
		// Uses the fixed question "1" with answer "A" as the used daily choice. The comment on the
		// next line marks this as a manual testing setting.
		if (SetDailyAnswer) {
			DailyChoiceHandler.DailyChoiceItem tempItem = new DailyChoiceHandler.DailyChoiceItem("1","A"); //Setting it manually for testing
			DailyChoiceHandlerRef.SetUsedQuestion(tempItem);
		}
		if (PlayerHandlerRef) {
			PlayerHandlerRef.ResetTimeOfDayVariables();
			PlayerHandlerRef.ResetOncePerDayVariables();
			PlayerHandlerRef.ResetOncePerGameVariables();
			PlayerHandlerRef.ResetAddMFChecks();
		}
        if (EventChanceRef) {
            EventChanceRef.ResetWeeklyEventVariables();
        }
        if (EndingHandlerRef) {
			EndingHandlerRef.ResetEndingVariables();
		}
		if (InteractionChoiceRef) {
			InteractionChoiceRef.ResetOncePerGameInteractions();
			InteractionChoiceRef.ResetInteractionsToDefaults();
		}
		if (NarrationTextRef != null) {
			NarrationTextRef.ResetNarrationCheckers();
		}
		if (WorkHandlerRef) {
			WorkHandlerRef.ResetWorkVariables(true);
		}
		if (TextTreeRef) {
			TextTreeRef.ResetAllCheckers();
		}
		if (RelationshipHandlerRef) {
			RelationshipHandlerRef.ResetRelationships ();
		}
		if (SoundRef) {
			SoundRef.ResetAmbiences();
			SoundRef.ResetApartmentMusicTimes();
		}
		if (WrapperRef) {
			WrapperRef.ResetWrapperVariables();
		}
	}

	/// <summary>
	/// Switches a session into reality mode. It sets Sunday, clears the table, resets dishes,
	/// stats, player and ending state, and applies the reality theme. The flag blocks Save while
	/// this runs.
	/// </summary>
	public void SetRealityStartValues () { //Monday
		isSettingRMStartValues = true;
		currentWeekday = WeekDay.SUNDAY;
		RemoveFoodFromTable ();
		LoadDishes();

		// Other Managers
		if (StatRef) {
			StatRef.ForceRealityStats(); 	//Clear all stats
		}
		if (PlayerHandlerRef) {
			PlayerHandlerRef.ResetTimeOfDayVariables();
			PlayerHandlerRef.ResetOncePerDayVariables();
			PlayerHandlerRef.ResetOncePerGameVariables();
			PlayerHandlerRef.ResetAddMFChecks();
		}
		if (InteractionChoiceRef) {
			InteractionChoiceRef.ResetTimeOfDayInteractions();
		}
		if (EndingHandlerRef) {
			EndingHandlerRef.ResetEndingVariables();
		}
		if (SoundRef) {
			SoundRef.ResetAmbiences();
			SoundRef.ResetApartmentMusicTimes();
		}
		if (WrapperRef) {
			WrapperRef.ResetWrapperVariables();
		}
		if (ThemeHandlerRef) {
			ThemeHandlerRef.SetThemeToReality();
		}
		// The clock is zeroed before adding 21 hours plus 12 to 54 minutes (Random.Range leaves
		// out 55), which gives 21:12 to 21:54 (76320 to 78840 seconds) in the LATE_EVENING bucket.
		// Ending checks are turned off.
		currentTime = 0;
		AddTime (60 * 60 * 21 + 60 * (UnityEngine.Random.Range (12, 55)), false, 3, false, null, false);
		isSettingRMStartValues = false;
	}

	/// <summary>
	/// Clears the table food, its timestamp, the old flag and the dropped-plate flag.
	/// foodPrepStateSave is left as it is, unlike in InitializeGameVariables.
	/// </summary>
	public void RemoveFoodFromTable() {
		typeOfFoodSave = typeOfFood.NONE;
		foodEatenStateSave = foodEatenState.NONE;
		foodOnTable = false;
		foodCreatedTime = -1;
		foodIsOld = false;
		plateIsDropped = false;
	}
	#endregion


	#endregion Food/Stats Logic
	#endregion
	#region UTILITY FUNCTIONS

	//NM-Saves
	public void SetTutorialVOEnabled(bool value)
	{
		// Stored in PlayerPrefs and flushed to disk at once, so the setting outlives the save file
		// and the game reset.
		PlayerPrefsX.SetBool("TutorialVOEnabled", value);
		PlayerPrefs.Save();
	}

	public bool GetTutorialVOEnabled()
	{
		// Defaults to true when the key has never been written.
		return PlayerPrefsX.GetBool("TutorialVOEnabled", true);
	}

	/// <summary>
	/// Held in memory only. Save and Load carry this flag and mfGameplayEnabled through the save
	/// file.
	/// </summary>
	public void SetMFUIEnabled(bool value) {
		mfUIEnabled = value;
	}

	public bool GetMFUIEnabled() {
		return mfUIEnabled;
	}

	public void SetMFGameplayEnabled(bool value) {
		mfGameplayEnabled = value;
	}

	public bool GetMFGameplayEnabled() {
		return mfGameplayEnabled;
	}

	/// <summary>
	/// Saved in PlayerPrefs like the tutorial voice setting, and defaults to true.
	/// </summary>
	public void SetIsCamShake(bool value) {
		PlayerPrefsX.SetBool("IsCamShake", value);
		PlayerPrefs.Save();
	}

	public bool GetIsCamShake() {
		return PlayerPrefsX.GetBool("IsCamShake", true);
	}

	//END NM-Saves
	#region Game Saving and Loading Logic 

	public void OnDisable() {
		// Writes a save whenever this component is disabled while a game is in progress, for
		// example when the object is destroyed or the application quits normally.
		if (hasOngoingGame && allowSaving) {
			Save();
		}
	}

	public void Save() {
		// No save is written while saving is disabled or while reality-mode start values are being
		// applied.
		if (allowSaving && !GetIsSettingRMStartValues()) { //Don't allow saving while setting RM start values
			isDoingSave = true;
			
			// Creates the save file under the persistent data path if it does not exist, and
			// otherwise opens the existing file and writes the new data from its start.
			BinaryFormatter bf = new BinaryFormatter (); //bf formats things into binary so you cant read it
			FileStream file;
			SaveFile saveFile = new SaveFile();
			if (!File.Exists (Application.persistentDataPath + "/SaveInfo.dat")) {
				file = File.Create (Application.persistentDataPath + "/SaveInfo.dat"); //Creates a new save file if none exists
			} else {
				file = File.Open (Application.persistentDataPath + "/SaveInfo.dat", FileMode.Open); //Opens the one that exists for saving
			}

			saveFile.currentTime = currentTime;
			saveFile.numOfDaysPassed = numOfDaysPassed;
			saveFile.currentWeekday = currentWeekday;

			// While an ending is active and the player is in the Hallway, LivingRoom is saved as
			// the room instead. In every other case the current room name is saved.
			if (EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
				saveFile.currentRoomName = currentRoomName;
			} else if (EndingHandlerRef.CurrentEnding != EndingTypes.NONE && currentRoomName == "Hallway") {
				saveFile.currentRoomName = "LivingRoom";
			} else {
				saveFile.currentRoomName = currentRoomName;
			}

			saveFile.currentTimeOfDay = currentTimeOfDay;
			saveFile.CurrentWeather = CurrentWeather;
			saveFile.hasOngoingGame = hasOngoingGame;
			saveFile.typeOfFoodSave = typeOfFoodSave;
			saveFile.foodEatenStateSave = foodEatenStateSave;
			saveFile.foodOnTable = foodOnTable;
			saveFile.foodCreatedTime = foodCreatedTime;
			saveFile.foodIsOld = foodIsOld;
			saveFile.plateIsDropped = plateIsDropped;
			saveFile.hasSeenInteractTutorial = hasSeenInteractTutorial;

			saveFile.mfGameplayEnabled = mfGameplayEnabled;
			saveFile.mfUIEnabled = mfUIEnabled;

			// Handler arrays and checkers are assigned by reference, not copied, into the save
			// object before serialization.
			saveFile.currentMainRelationship = RelationshipHandlerRef.CurrentMainRelationship;
			saveFile.relationshipPoints_Array = RelationshipHandlerRef.GetRelationshipPoints_Array();
			saveFile.dailyChoiceNMArray = DailyChoiceHandlerRef.dailyChoiceNMAnswersArray;
			saveFile.dailyChoiceRMArray = DailyChoiceHandlerRef.dailyChoiceRMAnswersArray;
			saveFile.usedDailyChoices = DailyChoiceHandlerRef.availableDailyChoices;

			saveFile.canOnlySleepInLR = InteractionChoiceRef.canOnlySleepInLR;
			saveFile.canDoLongShower = InteractionChoiceRef.canDoLongShower;
			saveFile.canDoQuickShower = InteractionChoiceRef.canDoQuickShower;
			saveFile.canDoLook = InteractionChoiceRef.canDoLook;
			saveFile.hasCalledDad = InteractionChoiceRef.GetHasCalledDad();

			saveFile.mentalFortitude = MentalFortitudeHandlerRef.GetMentalFortitudeStat ();
			saveFile.mentalChange = MentalFortitudeHandlerRef.GetMentalChangeStat ();
			saveFile.canAddMC = MentalFortitudeHandlerRef.canAddMC;

			saveFile.hasReadMorningIntro = NarrationTextRef.hasReadMorningIntro;
			saveFile.hasPlayedEveningText = NarrationTextRef.hasPlayedEveningText;
			saveFile.firstEnteredLRCheck = NarrationTextRef.firstEnteredLRCheck;
			saveFile.firstEnteredKCheck = NarrationTextRef.firstEnteredKCheck;
			saveFile.firstEnteredBRCheck = NarrationTextRef.firstEnteredBRCheck;
			saveFile.firstEnteredHCheck = NarrationTextRef.firstEnteredHCheck;
			saveFile.canPlayNormalTexts = NarrationTextRef.GetCanPlayNormalTexts();
			saveFile.canPlayKitchenWindowText = NarrationTextRef.canPlayKitchenWindowText;
			saveFile.primGenAvailableNumbers = NarrationTextRef.primGenAvailableNumbers;

			saveFile.depressionChecker_Array = NarrationTextRef.depressionChecker_Array;
			saveFile.lonelinessChecker_Array = NarrationTextRef.lonelinessChecker_Array;

			saveFile.callDad_Checker = NarrationTextRef.callDad_Checker;
			saveFile.dailyChoiceMon_Checker = NarrationTextRef.dailyChoiceMon_Checker;
			saveFile.dailyChoiceNum1_Checker = NarrationTextRef.dailyChoiceNum1_Checker;
			saveFile.dailyChoiceNum2_Checker = NarrationTextRef.dailyChoiceNum2_Checker;
			saveFile.dailyChoiceNum3_Checker = NarrationTextRef.dailyChoiceNum3_Checker;
			saveFile.dailyChoiceNum4_Checker = NarrationTextRef.dailyChoiceNum4_Checker;
			saveFile.dailyChoiceNum5_Checker = NarrationTextRef.dailyChoiceNum5_Checker;
			saveFile.dailyChoiceThu_Checker = NarrationTextRef.dailyChoiceThu_Checker;
			saveFile.dailyChoiceFri_Checker = NarrationTextRef.dailyChoiceFri_Checker;

			saveFile.hungerChecker_Array = NarrationTextRef.hungerChecker_Array;
			saveFile.sleepyChecker_Array = NarrationTextRef.sleepyChecker_Array;
			saveFile.dirtyChecker_Array = NarrationTextRef.dirtyChecker_Array;

			saveFile.workLateGeneralChecker_Array = NarrationTextRef.workLateGeneralChecker_Array;
			saveFile.workLateGamesChecker_Array = NarrationTextRef.workLateGamesChecker_Array;
			saveFile.workLateChatChecker_Array = NarrationTextRef.workLateChatChecker_Array;
			saveFile.workLateWatchTvChecker_Array = NarrationTextRef.workLateWatchTvChecker_Array;
			saveFile.workLateSleepChecker_Array = NarrationTextRef.workLateSleepChecker_Array;
			saveFile.workLateShowerChecker_Array = NarrationTextRef.workLateShowerChecker_Array;
			saveFile.workLatePrepFoodChecker_Array = NarrationTextRef.workLatePrepFoodChecker_Array;
			saveFile.workLateEatChecker_Array = NarrationTextRef.workLateEatChecker_Array;
			saveFile.workLateWindowLookChecker_Array = NarrationTextRef.workLateWindowLookChecker_Array;
			saveFile.workVeryLate_0_MissedChecker_Array = NarrationTextRef.workVeryLate_0_MissedChecker_Array;
			saveFile.workVeryLate_1_MissedChecker_Array = NarrationTextRef.workVeryLate_1_MissedChecker_Array;
			saveFile.workVeryLate_2_MissedChecker_Array = NarrationTextRef.workVeryLate_2_MissedChecker_Array;
			saveFile.workVeryLate_3_MissedChecker_Array = NarrationTextRef.workVeryLate_3_MissedChecker_Array;
			saveFile.workVeryLate_4_MissedChecker_Array = NarrationTextRef.workVeryLate_4_MissedChecker_Array;

			saveFile.windowBlueChecker_Array = NarrationTextRef.windowBlueChecker_Array;
			saveFile.windowGreenChecker_Array = NarrationTextRef.windowGreenChecker_Array;
			saveFile.windowOrangeChecker_Array = NarrationTextRef.windowOrangeChecker_Array;
			saveFile.windowPinkChecker_Array = NarrationTextRef.windowPinkChecker_Array;
			saveFile.windowRedChecker_Array = NarrationTextRef.windowRedChecker_Array;
			saveFile.windowDayChecker_Array = NarrationTextRef.windowDayChecker_Array;
			saveFile.windowMorningChecker_Array = NarrationTextRef.windowMorningChecker_Array;
			saveFile.windowNightChecker_Array = NarrationTextRef.windowNightChecker_Array;
			saveFile.windowRainChecker_Array = NarrationTextRef.windowRainChecker_Array;

			saveFile.mfHigh_Checker = NarrationTextRef.mfHigh_Checker;
			saveFile.mfIntroductionChecker_Array = NarrationTextRef.mfIntroductionChecker_Array;
			saveFile.mfLowChecker_Array = NarrationTextRef.mfLowChecker_Array;
			saveFile.mfTruePurpose_Checker = NarrationTextRef.mfTruePurpose_Checker;

			saveFile.rmEvent_Checker = NarrationTextRef.rmEvent_Checker;
			saveFile.rmKW_Checker = NarrationTextRef.rmKW_Checker;
			saveFile.rmMF_Checker = NarrationTextRef.rmMF_Checker;
			saveFile.rmDirty_Checker = NarrationTextRef.rmDirty_Checker;
			saveFile.rmHungry_Checker = NarrationTextRef.rmHungry_Checker;
			saveFile.rmTired_Checker = NarrationTextRef.rmTired_Checker;
			saveFile.rmPrimary_Checker = NarrationTextRef.rmPrimary_Checker;
			saveFile.rmShortHumming_Checker = NarrationTextRef.rmShortHumming_Checker;
			saveFile.rmShortRoomJump_Checker = NarrationTextRef.rmShortRoomJump_Checker;
			saveFile.rmShortTimeJump_Checker = NarrationTextRef.rmShortTimeJump_Checker;
			saveFile.rmTrashyRoom_Checker = NarrationTextRef.rmTrashyRoom_Checker;

			saveFile.canCook = PlayerHandlerRef.canCook;
			saveFile.hasInteractedWithFrontDoor = PlayerHandlerRef.hasInteractedWithFrontDoor;
			saveFile.reachedOutToDad = PlayerHandlerRef.GetReachedOutToDad ();
			saveFile.isStressedForWork = PlayerHandlerRef.GetIsStressedForWork ();
			saveFile.canLowerTime_RE = PlayerHandlerRef.GetCanLowerTime_RE ();

			saveFile.hungerStat = StatRef.GetHungerValue ();
			saveFile.sleepyStat = StatRef.GetSleepyValue ();
			saveFile.hygieneStat = StatRef.GetHygieneStat ();

			saveFile.numOfFinalPartsReached = TextTreeRef.numOfFinalPartsReached;
			saveFile.canGetTextTrees = TextTreeRef.canGetTextTrees;
			saveFile.majorEat_Checker = TextTreeRef.majorEat_Checker;
			saveFile.majorComp_Checker = TextTreeRef.majorComp_Checker;
			saveFile.hasReceivedCompTT = TextTreeRef.hasReceivedCompTT;
			saveFile.majorSleep_Checker = TextTreeRef.majorSleep_Checker;
			saveFile.minorKillSpider_Checker = TextTreeRef.minorKillSpider_Checker;
			saveFile.minorLeaveForWork_Checker = TextTreeRef.minorLeaveForWork_Checker;
			saveFile.minorWeekdays_Checker = TextTreeRef.minorWeekdays_Checker;
			saveFile.minorCallDad_Checker = TextTreeRef.minorCallDad_Checker;

			saveFile.RM_majorEat_Checker = TextTreeRef.RM_majorEat_Checker;
			saveFile.RM_majorComp_Checker = TextTreeRef.RM_majorComp_Checker;
			saveFile.RM_majorSleep_Checker = TextTreeRef.RM_majorSleep_Checker;
			saveFile.RM_minorLeaveForWork_Checker = TextTreeRef.RM_minorLeaveForWork_Checker;
			saveFile.RM_minorWeekday_Checker = TextTreeRef.RM_minorWeekday_Checker;

			saveFile.LateStatus = WorkHandlerRef.LateStatus;
			saveFile.canBeLate = WorkHandlerRef.canBeLate;
			saveFile.textTreeBlockedWork = WorkHandlerRef.textTreeBlockedWork;
			saveFile.numOfWorkdaysMissed = WorkHandlerRef.numOfWorkdaysMissed;
			saveFile.numOfWorkdaysLate = WorkHandlerRef.numOfWorkdaysLate;
			saveFile.numOfWorkdaysDirty = WorkHandlerRef.numOfWorkdaysDirty;
			saveFile.numOfWorkdaysStarved = WorkHandlerRef.numOfWorkdaysStarved;
			saveFile.numOfWorkdaysExhausted = WorkHandlerRef.numOfWorkdaysExhausted;

			saveFile.canDropPlate = EventChanceRef.canDropPlate;
			saveFile.canTakePill = EventChanceRef.canTakePill;
			saveFile.numOfPillsTaken = EventChanceRef.numOfPillsTaken;

			saveFile.rmHasPlayedRealityIntro = WrapperRef.rmHasPlayedRealityIntro;
			saveFile.kwPromptCanActivate = WrapperRef.kwPromptCanActivate;

			saveFile.currentTheme = ThemeHandlerRef.CurrentTheme;
			saveFile.numOfPlaythroughs = EndingHandlerRef.GetNumOfPlaythroughs ();
			saveFile.hasFinishedRM = EndingHandlerRef.GetHasFinishedRM();

			// The whole SaveFile graph is serialized in one call. Load must read the same type,
			// otherwise deserialization fails and Load resets the game.
			bf.Serialize (file, saveFile);
			file.Close();
			UnityEngine.Debug.Log ("Saved Game Successfully!");
			isDoingSave = false;
		}
	}


	/// <summary>
	/// Restores the state written by Save. If the file is missing or cannot be deserialized,
	/// InitializeGameVariables runs instead, so a new game begins. The finally block closes the
	/// file on both the success and the failure path. The isDoingLoad flag is true for the whole
	/// call, including the early return on failure.
	/// </summary>
	public void Load() {
		isDoingLoad = true;
		UnityEngine.Debug.Log ("ATTEMPTING TO LOAD SAVED FILE");
		if (File.Exists (Application.persistentDataPath + "/SaveInfo.dat")) {
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open (Application.persistentDataPath + "/SaveInfo.dat", FileMode.Open);
			SaveFile saveFile;
			// A failed read logs the exception message, resets everything and returns before any
			// saved field is applied.
			try {
				saveFile = (SaveFile)bf.Deserialize(file);
			} catch (Exception e) {
				UnityEngine.Debug.LogWarning ("Save file could not be read! Resetting all variables... " + e.Message);
				InitializeGameVariables ();
				isDoingLoad = false;
				return;
			} finally {
				file.Close ();
			}

			// Fields are restored in the same groups Save writes them, so a field added to one
			// method needs to be added to the other as well.
			currentTime = saveFile.currentTime;
			numOfDaysPassed = saveFile.numOfDaysPassed;
			currentWeekday = saveFile.currentWeekday;
			currentRoomName = saveFile.currentRoomName;
			currentTimeOfDay = saveFile.currentTimeOfDay;
			CurrentWeather = saveFile.CurrentWeather;
			hasOngoingGame = saveFile.hasOngoingGame;
			typeOfFoodSave = saveFile.typeOfFoodSave;
			foodEatenStateSave = saveFile.foodEatenStateSave;
			foodOnTable = saveFile.foodOnTable;
			foodCreatedTime = saveFile.foodCreatedTime;
			foodIsOld = saveFile.foodIsOld;
			plateIsDropped = saveFile.plateIsDropped;
			hasSeenInteractTutorial = saveFile.hasSeenInteractTutorial;

            // Dish stack/Dirty dishes - Initial Values/Dish-Decided Variables
            LoadDishes();

			// Dishes are rebuilt fresh rather than restored. The saved dish count is not part of
			// the file.
			mfGameplayEnabled = saveFile.mfGameplayEnabled;
			mfUIEnabled = saveFile.mfUIEnabled;

			RelationshipHandlerRef.CurrentMainRelationship = saveFile.currentMainRelationship;
			RelationshipHandlerRef.SetRelationshipPoints_Array( saveFile.relationshipPoints_Array );
			DailyChoiceHandlerRef.dailyChoiceNMAnswersArray = saveFile.dailyChoiceNMArray;
			DailyChoiceHandlerRef.dailyChoiceRMAnswersArray = saveFile.dailyChoiceRMArray;
			DailyChoiceHandlerRef.availableDailyChoices = saveFile.usedDailyChoices;
			
			InteractionChoiceRef.canOnlySleepInLR = saveFile.canOnlySleepInLR;
			InteractionChoiceRef.canDoLongShower = saveFile.canDoLongShower;
			InteractionChoiceRef.canDoQuickShower = saveFile.canDoQuickShower;
			InteractionChoiceRef.canDoLook = saveFile.canDoLook;
			InteractionChoiceRef.SetHasCalledDad(saveFile.hasCalledDad);

			MentalFortitudeHandlerRef.SetMentalFortitudeStat (saveFile.mentalFortitude);
			MentalFortitudeHandlerRef.SetMentalChangeStat (saveFile.mentalChange);
			MentalFortitudeHandlerRef.canAddMC = saveFile.canAddMC;

			NarrationTextRef.hasReadMorningIntro = saveFile.hasReadMorningIntro;
			NarrationTextRef.hasPlayedEveningText = saveFile.hasPlayedEveningText;
			NarrationTextRef.firstEnteredLRCheck = saveFile.firstEnteredLRCheck;
			NarrationTextRef.firstEnteredKCheck = saveFile.firstEnteredKCheck;
			NarrationTextRef.firstEnteredBRCheck = saveFile.firstEnteredBRCheck;
			NarrationTextRef.firstEnteredHCheck = saveFile.firstEnteredHCheck;
			NarrationTextRef.SetCanPlayNormalTexts (saveFile.canPlayNormalTexts);
			NarrationTextRef.canPlayKitchenWindowText = saveFile.canPlayKitchenWindowText;
			NarrationTextRef.primGenAvailableNumbers = saveFile.primGenAvailableNumbers;

			NarrationTextRef.depressionChecker_Array = saveFile.depressionChecker_Array;
			NarrationTextRef.lonelinessChecker_Array = saveFile.lonelinessChecker_Array;

			NarrationTextRef.callDad_Checker = saveFile.callDad_Checker;
			NarrationTextRef.dailyChoiceMon_Checker = saveFile.dailyChoiceMon_Checker;
			NarrationTextRef.dailyChoiceNum1_Checker = saveFile.dailyChoiceNum1_Checker;
			NarrationTextRef.dailyChoiceNum2_Checker = saveFile.dailyChoiceNum2_Checker;
			NarrationTextRef.dailyChoiceNum3_Checker = saveFile.dailyChoiceNum3_Checker;
			NarrationTextRef.dailyChoiceNum4_Checker = saveFile.dailyChoiceNum4_Checker;
			NarrationTextRef.dailyChoiceNum5_Checker = saveFile.dailyChoiceNum5_Checker;
			NarrationTextRef.dailyChoiceThu_Checker = saveFile.dailyChoiceThu_Checker;
			NarrationTextRef.dailyChoiceFri_Checker = saveFile.dailyChoiceFri_Checker;

			NarrationTextRef.hungerChecker_Array = saveFile.hungerChecker_Array;
			NarrationTextRef.sleepyChecker_Array = saveFile.sleepyChecker_Array;
			NarrationTextRef.dirtyChecker_Array = saveFile.dirtyChecker_Array;

			NarrationTextRef.workLateGeneralChecker_Array = saveFile.workLateGeneralChecker_Array;
			NarrationTextRef.workLateGamesChecker_Array = saveFile.workLateGamesChecker_Array;
			NarrationTextRef.workLateChatChecker_Array = saveFile.workLateChatChecker_Array;
			NarrationTextRef.workLateWatchTvChecker_Array = saveFile.workLateWatchTvChecker_Array;
			NarrationTextRef.workLateSleepChecker_Array = saveFile.workLateSleepChecker_Array;
			NarrationTextRef.workLateShowerChecker_Array = saveFile.workLateShowerChecker_Array;
			NarrationTextRef.workLatePrepFoodChecker_Array = saveFile.workLatePrepFoodChecker_Array;
			NarrationTextRef.workLateEatChecker_Array = saveFile.workLateEatChecker_Array;
			NarrationTextRef.workLateWindowLookChecker_Array = saveFile.workLateWindowLookChecker_Array;
			NarrationTextRef.workVeryLate_0_MissedChecker_Array = saveFile.workVeryLate_0_MissedChecker_Array;
			NarrationTextRef.workVeryLate_1_MissedChecker_Array = saveFile.workVeryLate_1_MissedChecker_Array;
			NarrationTextRef.workVeryLate_2_MissedChecker_Array = saveFile.workVeryLate_2_MissedChecker_Array;
			NarrationTextRef.workVeryLate_3_MissedChecker_Array = saveFile.workVeryLate_3_MissedChecker_Array;
			NarrationTextRef.workVeryLate_4_MissedChecker_Array = saveFile.workVeryLate_4_MissedChecker_Array;

			NarrationTextRef.windowBlueChecker_Array = saveFile.windowBlueChecker_Array;
			NarrationTextRef.windowGreenChecker_Array = saveFile.windowGreenChecker_Array;
			NarrationTextRef.windowOrangeChecker_Array = saveFile.windowOrangeChecker_Array;
			NarrationTextRef.windowPinkChecker_Array = saveFile.windowPinkChecker_Array;
			NarrationTextRef.windowRedChecker_Array = saveFile.windowRedChecker_Array;
			NarrationTextRef.windowDayChecker_Array = saveFile.windowDayChecker_Array;
			NarrationTextRef.windowMorningChecker_Array = saveFile.windowMorningChecker_Array;
			NarrationTextRef.windowNightChecker_Array = saveFile.windowNightChecker_Array;
			NarrationTextRef.windowRainChecker_Array = saveFile.windowRainChecker_Array;

			NarrationTextRef.mfHigh_Checker = saveFile.mfHigh_Checker;
			NarrationTextRef.mfIntroductionChecker_Array = saveFile.mfIntroductionChecker_Array;
			NarrationTextRef.mfLowChecker_Array = saveFile.mfLowChecker_Array;
			NarrationTextRef.mfTruePurpose_Checker = saveFile.mfTruePurpose_Checker;

			NarrationTextRef.rmEvent_Checker = saveFile.rmEvent_Checker;
			NarrationTextRef.rmKW_Checker = saveFile.rmKW_Checker;
			NarrationTextRef.rmMF_Checker = saveFile.rmMF_Checker;
			NarrationTextRef.rmDirty_Checker = saveFile.rmDirty_Checker;
			NarrationTextRef.rmHungry_Checker = saveFile.rmHungry_Checker;
			NarrationTextRef.rmTired_Checker = saveFile.rmTired_Checker;
			NarrationTextRef.rmPrimary_Checker = saveFile.rmPrimary_Checker;
			NarrationTextRef.rmShortHumming_Checker = saveFile.rmShortHumming_Checker;
			NarrationTextRef.rmShortRoomJump_Checker = saveFile.rmShortRoomJump_Checker;
			NarrationTextRef.rmShortTimeJump_Checker = saveFile.rmShortTimeJump_Checker;
			NarrationTextRef.rmTrashyRoom_Checker = saveFile.rmTrashyRoom_Checker;

			PlayerHandlerRef.canCook = saveFile.canCook;
			PlayerHandlerRef.hasInteractedWithFrontDoor = saveFile.hasInteractedWithFrontDoor;
			PlayerHandlerRef.SetReachedOutToDad (saveFile.reachedOutToDad);
			PlayerHandlerRef.SetIsStressedForWork (saveFile.isStressedForWork);
			PlayerHandlerRef.SetCanLowerTime_RE (saveFile.canLowerTime_RE);

			StatRef.SetHungerValue (saveFile.hungerStat);
			StatRef.SetSleepyValue (saveFile.sleepyStat);
			StatRef.SetHygieneStat (saveFile.hygieneStat);

			TextTreeRef.numOfFinalPartsReached = saveFile.numOfFinalPartsReached;
			TextTreeRef.canGetTextTrees = saveFile.canGetTextTrees;
			TextTreeRef.majorEat_Checker = saveFile.majorEat_Checker;
			TextTreeRef.majorComp_Checker = saveFile.majorComp_Checker;
			TextTreeRef.hasReceivedCompTT = saveFile.hasReceivedCompTT;
			TextTreeRef.majorSleep_Checker = saveFile.majorSleep_Checker;
			TextTreeRef.minorKillSpider_Checker = saveFile.minorKillSpider_Checker;
			TextTreeRef.minorLeaveForWork_Checker = saveFile.minorLeaveForWork_Checker;
			TextTreeRef.minorWeekdays_Checker = saveFile.minorWeekdays_Checker;
			TextTreeRef.minorCallDad_Checker = saveFile.minorCallDad_Checker;

			TextTreeRef.RM_majorEat_Checker = saveFile.RM_majorEat_Checker;
			TextTreeRef.RM_majorComp_Checker = saveFile.RM_majorComp_Checker;
			TextTreeRef.RM_majorSleep_Checker = saveFile.RM_majorSleep_Checker;
			TextTreeRef.RM_minorLeaveForWork_Checker = saveFile.RM_minorLeaveForWork_Checker;
			TextTreeRef.RM_minorWeekday_Checker = saveFile.RM_minorWeekday_Checker;

			WorkHandlerRef.LateStatus = saveFile.LateStatus;
			WorkHandlerRef.canBeLate = saveFile.canBeLate;
			WorkHandlerRef.textTreeBlockedWork = saveFile.textTreeBlockedWork;
			WorkHandlerRef.numOfWorkdaysMissed = saveFile.numOfWorkdaysMissed;
			WorkHandlerRef.numOfWorkdaysLate = saveFile.numOfWorkdaysLate;
			WorkHandlerRef.numOfWorkdaysDirty = saveFile.numOfWorkdaysDirty;
			WorkHandlerRef.numOfWorkdaysStarved = saveFile.numOfWorkdaysStarved;
			WorkHandlerRef.numOfWorkdaysExhausted = saveFile.numOfWorkdaysExhausted;

			EventChanceRef.canDropPlate = saveFile.canDropPlate;
			EventChanceRef.canTakePill = saveFile.canTakePill;
			EventChanceRef.numOfPillsTaken = saveFile.numOfPillsTaken;

			WrapperRef.rmHasPlayedRealityIntro = saveFile.rmHasPlayedRealityIntro;
			WrapperRef.kwPromptCanActivate = saveFile.kwPromptCanActivate;

			// The theme is set through the property directly, so no theme-switching code runs
			// during the load.
			ThemeHandlerRef.CurrentTheme = saveFile.currentTheme;
			EndingHandlerRef.SetNumOfPlaythroughs (saveFile.numOfPlaythroughs);
			EndingHandlerRef.SetHasFinishedRM (saveFile.hasFinishedRM);

			UnityEngine.Debug.Log ("LOADING COMPLETED SUCCESSFULLY");
		} else {
			// No save file is treated as a first run and gets a full reset.
			UnityEngine.Debug.Log ("Save file did not exist! Resetting all variables...");
			InitializeGameVariables ();
		}
		isDoingLoad = false;
	}

	/// <summary>
	/// Clears the ongoing-game flag first, so the save written at the end records that no game is
	/// in progress. ResetAndRemove then tears the session down, and Save stores the reset state.
	/// </summary>
	public void RemoveOngoingGame() {
		hasOngoingGame = false;
		ResetAndRemove();
		Save();
	}

	#endregion Save & Load Functions

	public bool GetIsDoingSave() {
		return isDoingSave;
	}

	public bool GetIsDoingLoad() {
		return isDoingLoad;
	}

	public bool GetIsSettingRMStartValues () {
		return isSettingRMStartValues;
	}

	public bool GetIsResettingAndRemoving () {
		return isResettingAndRemoving;
	}

	public bool GetIsSteamBuild () {
		return isSteamBuild;
	}

	/// <summary>
	/// Returns a constant false.
	/// </summary>
	public bool GetIsOriginBuild () {
		return false;
	}

	#endregion Utility Functions
}
