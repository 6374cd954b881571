/*
 * Runs the in-game heads-up display on a world-space canvas that follows the game camera, and owns
 * every transient UI element it spawns from Resources: per-room interaction menus, room labels,
 * door-arrow and interaction tutorials, a timed clock box, a mental fortitude panel, a narration
 * box that plays queued lines with voices, a text tree panel and several animated prompts. Most
 * elements follow the same pattern: a Create or Show method instantiates a prefab, parents it to
 * this canvas and hands it references back to this HUD and the GameHandler (GH), while a Remove
 * method destroys it and clears the reference so it can be created again. CreateGameUI rebuilds
 * the room-bound elements after a room change. Update keeps the canvas on the camera, counts the
 * clock down, and repositions the narration box each frame. Narration runs as a coroutine that
 * consumes currentNarrationTextArray from the front and then starts RemoveNarrationHolder; state
 * flags keep removal from running twice.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using myNamespace;

public class GameHUD : BaseUI {

    /// <summary>
    /// Looked up by name in Awake and assigned as the canvas world camera, so the canvas renders in
    /// world space against it.
    /// </summary>
    public Camera mainCamera;

    //Player Stuff
    protected GameObject playerRef;
    /// <summary>
    /// Read each frame in Update to decide where the narration box should sit; only set when a
    /// Player-tagged object exists.
    /// </summary>
    protected PlayerInput PI;
    protected Canvas HUDCanvasRef;
    /// <summary>
    /// When true, Update snaps the canvas to the camera x and y every frame at a fixed depth.
    /// </summary>
    public bool followCamera = true;

    //Door Prompt
    public Animator kwPromptTextAnim;
    /// <summary>
    /// Each Show/Hide pair below toggles one of these flags so repeated calls do not re-fire the
    /// same animator trigger.
    /// </summary>
    private bool isShowingKWPrompt;

    public Animator wsPromptTextAnim;
    private bool isShowingWSPrompt;

    //Building Prompt
    public Animator bePromptTextAnim;
    public Text bePromptText;
    private bool isShowingBEPrompt;

    //Prompt Stuff
    public GameObject promptBox;
    /// <summary>
    /// Taken from promptBox in Awake; ShowPromptAnim and RemovePromptText drive it with the
    /// ShowAnim and HideAnim triggers.
    /// </summary>
    protected Animator promptBoxAnim;
    public GameObject promptText;
    protected Animator promptTextAnim;
    /// <summary>
    /// Set while the prompt box is shown or animating in; ShowPromptText refuses a second prompt
    /// until RemovePromptText clears it.
    /// </summary>
    public bool isShowingPrompt = false;

    //Tutorial Prompt Stuff
    private int interactTutorialCount = 0;
    /// <summary>
    /// Counted removals needed before GH.hasSeenInteractTutorial is set, so with 5 the flag is set
    /// on the fifth RemoveInteractTutorial(true).
    /// </summary>
    private int interactTutorialCountMax = 5;

    //Stat Icons
    protected List<GameObject> ListOfStatIcons = new List<GameObject>();
    /// <summary>
    /// Prefab references loaded once in Awake; instantiation happens elsewhere.
    /// </summary>
    protected GameObject energyDownIcon;
    protected GameObject energyUpIcon;
    protected GameObject foodDownIcon;
    protected GameObject foodUpIcon;
    protected GameObject moodDownIcon;
    protected GameObject moodUpIcon;
    protected GameObject fearIcon;
    protected GameObject depressionIcon;
    protected GameObject lonelinessIcon;

    //Mental Fortitude Stuff
    private GameObject mentalFortitudeGO;
    /// <summary>
    /// Prefab loaded in Awake; mentalFortitudeGO holds the single live instance made from it.
    /// </summary>
    private GameObject mentalFortitudeResourceRef;
    private MentalFortitudeUI mentalFortitudeScript;
    /// <summary>
    /// Exposed through MentalFortitudePlayerOffset, about two units above the player.
    /// </summary>
    private Vector3 mentalFortitudePlayerOffset = new Vector3(0f, 2.05f, 0f);
    public GameObject mentalFortitudeDC_CountCoord;
    public GameObject mentalFortitudeDC_ShowCoord;

    //Narration Stuff
    private GameObject NarrationHolderGO;
    private GameObject narrationResourceRef;
    private Animator narrationHolderAnimRef;
    private IEnumerator narrationCoroutineRef;
    /// <summary>
    /// These three hold animation clip lengths read in Awake, so coroutine waits match the
    /// animations they follow.
    /// </summary>
    private float narrationShowAnimTime = 0f;
    private float hideNarrationTextAnimTime = 0f;
    public float removeNarrationTextAnimTime = 0f;
    private bool narrationTaggedForRemove;
    /// <summary>
    /// Guards RemoveNarrationHolder so the hide-and-destroy sequence is not started a second time
    /// while it is already waiting.
    /// </summary>
    private bool narrationIsBeingRemoved;

    /// <summary>
    /// Selects the whole-line branch of WriteNarrationText when true and the letter-by-letter
    /// branch when false.
    /// </summary>
    private bool instantText = true;
    /// <summary>
    /// Lines left before the narration box removes itself; -1 means no countdown is running.
    /// CreateAndStartNH sets it to the array length and WriteNarrationText counts it down.
    /// </summary>
    private int numOfTextsUntilAutoRemove = -1;

    /// <summary>
    /// Queue of narration lines; WriteNarrationText always shows index 0 and then drops it, so the
    /// array shrinks as lines are shown.
    /// </summary>
    public string[] currentNarrationTextArray;
    /// <summary>
    /// Voices paired with the lines by index and consumed alongside them; may be null or empty, in
    /// which case each line waits a fixed 3 seconds.
    /// </summary>
    public AudioSource[] currentNarrationVoiceArray;
    private string[] replacementTextArray;
    /// <summary>
    /// Swapped in by the letter-by-letter branch of WriteNarrationText between lines, then cleared.
    /// </summary>
    private AudioSource[] replacementVoiceArray;
    public float timeBetweenTexts = 0.2f;
    private float timeUntilVoiceBeginsAfterTextFade = 0.3f;
    public float timeBetweenLetters = 0.05f;
    public float timeAfterText = 0.2f;
    public bool isShowingNarrative;
    /// <summary>
    /// Placement of the narration box relative to the player when no interaction volume supplies
    /// its own coordinate.
    /// </summary>
    private Vector3 narrationPositionOffset = new Vector3(1.7f, 2f, 0f);
    /// <summary>
    /// Target position computed in Update; it keeps its last value when no branch assigns a new
    /// one.
    /// </summary>
    private Vector3 narrationMoveTowards;
    public bool placeNarrationAtCamDefault = false;

    //Clock stuff
    public GameObject clockRef;
    /// <summary>
    /// Optional anchor passed through to the clock box; null when the caller gave none.
    /// </summary>
    private Transform customClockCoord;
    private Vector3 clockPositionOffset = new Vector3(-2.5f, 2f, 0f);
    private float clockInstantMoveRange = 3f;
    private float clockMoveSpeedMod = 7f;
    /// <summary>
    /// Seconds elapsed since ShowTimeOnHUD; Update removes the clock once it reaches timeCounterMax
    /// while counting.
    /// </summary>
    public float timeCounter = 0;
    public float timeCounterMax = 0;
    protected bool isShowingClock = false;
    protected bool isCountingClock = false;

    //Interaction Tutorial Stuff
    public GameObject InteractTutorialRef;
    private Vector3 interactTutorialPositionOffset = new Vector3(-1.5f, -1f, 0f);

    /// <summary>
    /// Z the canvas is placed at when following the camera, keeping it in front of the camera along
    /// the depth axis.
    /// </summary>
    private float originalDepth = -3f;

    protected float xSiz = AspectUtility.screenWidth;
    protected float ySiz = AspectUtility.screenHeight;

    /// <summary>
    /// Live RoomText objects created by CreateRoomText and destroyed by RemoveRoomTexts.
    /// </summary>
    protected List<GameObject> listOfRoomTexts = new List<GameObject>(4);
    /// <summary>
    /// Interaction text entries matched by GameObject name in the TurnOn, TurnOff and
    /// EnableInteractionText methods.
    /// </summary>
    public List<Transform> listOfInteractionTexts = new List<Transform>(5);
    protected List<GameObject> listOfEventTexts = new List<GameObject>(5);
    /// <summary>
    /// Menus built for the current room; replaced as a whole by CreateInteractionMenues and cleared
    /// by RemoveInteractionMenues.
    /// </summary>
    protected List<InteractionMenu> listOfInteractionMenues = new List<InteractionMenu>();

    //Door Arrow Tutorials
    protected string doorArrowResourceRef = "UI/UI_Objects/DoorArrowTutorial";
    /// <summary>
    /// Null whenever no door arrows are shown; CreateDoorArrowTutorials only builds arrows while it
    /// is null.
    /// </summary>
    protected GameObject[] doorArrowArray;
    /// <summary>
    /// Counts how often arrows were built; CreateDoorArrowTutorials stops after 2.
    /// </summary>
    protected int numOfTimesShownDoorArrows = 0;

    //TextTree system
    public Animator textTreeAnimRef;
    public TextTreeHolder textTreeScriptRef;

    /// <summary>
    /// Resolves the camera and canvas, caches animators, loads stat icon and narration prefabs, and
    /// reads animation clip lengths. It runs before Start, so the later coroutine timings rely on
    /// these lengths being loaded here.
    /// </summary>
    public override void Awake() {
        // Zeroes x and y while keeping the scene z; Update later moves the canvas onto the camera
        // when followCamera is on.
        transform.position = new Vector3(0f, 0f, transform.position.z);
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        HUDCanvasRef = gameObject.GetComponent<Canvas>();
        HUDCanvasRef.worldCamera = mainCamera;
        HUDCanvasRef.name = "GameHUDCanvas";

        promptBoxAnim = promptBox.GetComponent<Animator>();
        promptTextAnim = promptText.GetComponent<Animator>();

        energyDownIcon = Resources.Load("UI/UI_Objects/StatIcons/EnergyDown") as GameObject;
        energyUpIcon = Resources.Load("UI/UI_Objects/StatIcons/EnergyUp") as GameObject;
        foodDownIcon = Resources.Load("UI/UI_Objects/StatIcons/FoodDown") as GameObject;
        foodUpIcon = Resources.Load("UI/UI_Objects/StatIcons/FoodUp") as GameObject;
        moodDownIcon = Resources.Load("UI/UI_Objects/StatIcons/MoodDown") as GameObject;
        moodUpIcon = Resources.Load("UI/UI_Objects/StatIcons/MoodUp") as GameObject;
        fearIcon = Resources.Load("UI/UI_Objects/StatIcons/FearIcon") as GameObject;
        depressionIcon = Resources.Load("UI/UI_Objects/StatIcons/DepressionIcon") as GameObject;
        lonelinessIcon = Resources.Load("UI/UI_Objects/StatIcons/LonelinessIcon") as GameObject;

        //Load animation times
        AnimationClip holderShow = Resources.Load("UI/UI_Objects/IngameUI/Animations/NarrationHolder/ShowHolder") as AnimationClip;
        // The clip length in seconds becomes the wait in WriteNarrationText before the first line
        // is written, so the text does not appear during the box's show animation.
        narrationShowAnimTime = holderShow.length;

        AnimationClip textHide = Resources.Load("UI/UI_Objects/IngameUI/Animations/NarrationHolder/HideText") as AnimationClip;
        hideNarrationTextAnimTime = textHide.length;

        AnimationClip holderDestroy = Resources.Load("UI/UI_Objects/IngameUI/Animations/NarrationHolder/HideHolder") as AnimationClip;
        removeNarrationTextAnimTime = holderDestroy.length;
        narrationResourceRef = Resources.Load("UI/UI_Objects/IngameUI/NarrationHolder/NarrationHolder") as GameObject;

        mentalFortitudeResourceRef = Resources.Load("UI/UI_Objects/IngameUI/MentalFortitude/MentalFortitude") as GameObject;
    }

    /// <summary>
    /// GH and WrapperRef are passed to the text tree here, after Awake.
    /// </summary>
    public override void Start() {
        GetPlayerRef();
        textTreeScriptRef.SetGameHandlerRef(GH);
        textTreeScriptRef.SetWrapperRef(WrapperRef);
    }

    /// <summary>
    /// Order matters: old menus and arrows are torn down before new ones are built from the current
    /// room, so references from the previous room are not kept.
    /// </summary>
    public void CreateGameUI() {
        RemoveInteractionMenues();
        CreateInteractionMenues();
        UpdateRoomTexts();
        RemoveDoorArrowTutorials();
        CreateDoorArrowTutorials();
    }

    /// <summary>
    /// Builds one InteractionMenu per transform under the room's UI/InteractionCoords and makes
    /// that list current. It returns null and leaves the existing list untouched in trailer mode,
    /// with no current room, or when the room has no such node.
    /// </summary>
    public List<InteractionMenu> CreateInteractionMenues() {
        if (!GH.TrailerMode && GH.CurrentRoom && GH.CurrentRoom.transform.FindChild("UI/InteractionCoords") != null) {
            Transform[] childArray = GH.CurrentRoom.transform.FindChild("UI/InteractionCoords").GetComponentsInChildren<Transform>();
            List<InteractionMenu> newListOfInteractions = new List<InteractionMenu>();
            // GetComponentsInChildren also returns the InteractionCoords transform itself and
            // every nested descendant, so the name check only skips the root.
            foreach (Transform tempTransform in childArray) {
                if (tempTransform.gameObject.name != "InteractionCoords") {
                    // Spawned far off screen at (-10000, -10000) so nothing flashes before the
                    // menu positions itself at its coord.
                    GameObject tempGO = Instantiate(Resources.Load("UI/UI_Objects/IngameUI/InteractionMenu/InteractionMenu"), new Vector3(-10000, -10000, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
                    InteractionMenu tempIM = tempGO.GetComponent<InteractionMenu>();
                    // A coord named Sink produces a menu named SinkMenu.
                    tempGO.name = tempTransform.name + "Menu";
                    tempGO.transform.SetParent(transform, false);
                    tempIM.playerRef = playerRef;
                    tempIM.coord = tempTransform.gameObject;
                    tempIM.GH = GH;
                    newListOfInteractions.Add(tempIM);
                }
            }
            listOfInteractionMenues = newListOfInteractions;
            return newListOfInteractions;
        } else {
            return null;
        }
    }

    /// <summary>
    /// Iterates a copy of the list and skips entries Unity already destroyed, then replaces the
    /// list with an empty one rather than clearing it in place.
    /// </summary>
    public void RemoveInteractionMenues() {
        if (listOfInteractionMenues != null) {
            foreach (InteractionMenu tempIM in listOfInteractionMenues.ToArray()) {
                if (tempIM != null && tempIM.gameObject != null) {
                    Destroy(tempIM.gameObject);
                }
            }
            listOfInteractionMenues = new List<InteractionMenu>();
        }
    }

    /// <summary>
    /// Returns true if any menu was open. With alsoRunExitCode the menu's own BackPressed path
    /// runs; otherwise only its fade-out animation is played.
    /// </summary>
    public bool ExitInteractionMenues(bool alsoRunExitCode = true) {
        bool isInMenu = false;
        if (listOfInteractionMenues != null) {
            foreach (InteractionMenu tempIM in listOfInteractionMenues.ToArray()) {
                if (tempIM != null && tempIM.isInMenu) {
                    if (alsoRunExitCode) {
                        tempIM.BackPressed();
                    } else {
                        tempIM.AnimateFadeOut(true);
                    }
                    isInMenu = true;
                }
            }
        }
        return isInMenu;
    }

    public void ActivateInteractionMenues() {
        for(int i = 0; i < listOfInteractionMenues.Count; i++) {
            listOfInteractionMenues[i].Activate();
        }
    }

    /// <summary>
    /// Deactivates every menu, except exceptMe when one is given, so the menu being used can stay
    /// active while the others are disabled.
    /// </summary>
    public void DeactivateInteractionMenues(bool instantly, InteractionMenu exceptMe = null) {
        for(int i = 0; i < listOfInteractionMenues.Count; i++) {
            if(exceptMe != null) {
                if(listOfInteractionMenues[i] != exceptMe) {
                    listOfInteractionMenues[i].Deactivate(instantly);
                }
            } else {
                listOfInteractionMenues[i].Deactivate(instantly);
            }
        }
    }

    public void UpdateInteractionMenuSelections() {
        for(int i = 0; i < listOfInteractionMenues.Count; i++) {
            listOfInteractionMenues[i].UpdateSelections();
        }
    }

    /// <summary>
    /// Recreates the room name labels for the current room; each of the five labels is only made
    /// when the room script supplies its coordinate. GH is looked up by name if it is not set yet.
    /// </summary>
    public void UpdateRoomTexts() {
        if (GH == null) {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }
        RemoveRoomTexts();
        if (GH.CurrentRoomScript.KitchenTextCoord != null) {
            CreateRoomText("Kitchen", GH.CurrentRoomScript.KitchenTextCoord);
        }
        if (GH.CurrentRoomScript.HallwayTextCoord != null) {
            CreateRoomText("Hallway", GH.CurrentRoomScript.HallwayTextCoord);
        }
        if (GH.CurrentRoomScript.BathroomTextCoord != null) {
            CreateRoomText("Bathroom", GH.CurrentRoomScript.BathroomTextCoord);
        }
        if (GH.CurrentRoomScript.LivingroomTextCoord != null) {
            CreateRoomText("Living room", GH.CurrentRoomScript.LivingroomTextCoord);
        }
        if (GH.CurrentRoomScript.FrontdoorTextCoord != null) {
            CreateRoomText("Front Door", GH.CurrentRoomScript.FrontdoorTextCoord);
        }
    }

    /// <summary>
    /// Spawns one label at the coordinate's x and y with z flattened to 0, and links it to the
    /// matching text volume found by name. No label is made in trailer mode.
    /// </summary>
    protected void CreateRoomText(string roomName, GameObject coord) {
        if (!GH.TrailerMode) {
            GameObject tempGO = Instantiate(Resources.Load("UI/UI_Objects/RoomText")) as GameObject;
            tempGO.GetComponent<RoomText>().fullRoomName = roomName;
            tempGO.GetComponent<RoomText>().GameHUDRef = this;
            tempGO.transform.SetParent(transform, false);
            tempGO.transform.position = new Vector3(coord.transform.position.x, coord.transform.position.y, 0f);
            tempGO.GetComponent<RoomText>().placement = new Vector3(coord.transform.position.x, coord.transform.position.y, 0f);
            // The volume name is the label plus TextVol, so "Front Door" looks up "Front
            // DoorTextVol" and "Living room" looks up "Living roomTextVol"; the labels must match
            // those scene names exactly, including spaces.
            GameObject.Find(roomName + "TextVol").GetComponent<RoomTextVol>().roomTextScript = tempGO.GetComponent<RoomText>();
            listOfRoomTexts.Add(tempGO);
        }
    }
    public void ChangeRoomTextsToForcedSleep() {
        foreach (GameObject tempGO in listOfRoomTexts) {
            RoomText tempST = tempGO.GetComponent<RoomText>();
            tempST.SetForcedSleepText();
        }
    }

    public void ChangeRoomTextsToNormal() {
        foreach (GameObject tempGO in listOfRoomTexts) {
            RoomText tempST = tempGO.GetComponent<RoomText>();
            tempST.SetNormalText();
        }
    }

    /// <summary>
    /// Works on a copy so entries can be removed from the live list while iterating.
    /// </summary>
    public void RemoveRoomTexts() {
        if (listOfRoomTexts != null) {
            foreach (GameObject tempGO in listOfRoomTexts.ToArray()) {
                listOfRoomTexts.Remove(tempGO);
                Destroy(tempGO);
            }
        }
    }

    /// <summary>
    /// Per-frame work in a fixed order: camera follow, clock lifetime, narration placement, then a
    /// retry of the player lookup while no player is found.
    /// </summary>
    private void Update() {
        if (followCamera && GH && GH.CameraRef) {
            Vector3 newPos = GH.CameraRef.transform.position;
            Vector3 withOffsetY = new Vector3(newPos.x, newPos.y, originalDepth);
            transform.position = withOffsetY;
        }
        // The clock is recreated whenever it is gone while isShowingClock is set, so a clock box
        // that removed itself comes back until counting ends.
        if (isShowingClock) {
            if (clockRef == null) {
                CreateClockUI(playerRef, GH.FormatTime(GH.currentTime), customClockCoord);
            }
            // Example: ShowTimeOnHUD(3) counts about three seconds of frame time, then asks the
            // clock box to remove itself. With shouldCount false the clock stays until
            // ResumeCountingClock or RemoveTimeFromHUD.
            if (timeCounter < timeCounterMax && isCountingClock) {
                timeCounter += Time.deltaTime;
            } else if (isCountingClock) {
                if (clockRef != null) {
                    clockRef.GetComponent<ClockUIHolder>().RemoveSelf(true);
                }
                isShowingClock = false;
            }
        }
        if (NarrationHolderGO) {
            // Keeps the narration box drawn above the other HUD children, which are created later
            // and would otherwise cover it.
            NarrationHolderGO.transform.SetAsLastSibling();
            if (playerRef != null) {
                if (PI != null) {
                    // While interacting outside a menu, the box moves to the volume's own
                    // narrationHolderCoord when one is set; without a volume it falls back to the
                    // player offset.
                    if (PI.isInteracting && !PI.isInInteractionMenu) {
                        if (PI.interactionVolume != null) {
                            if (PI.interactionVolume.GetComponent<BaseVolume>().narrationHolderCoord != null) {
                                narrationMoveTowards = PI.interactionVolume.GetComponent<BaseVolume>().narrationHolderCoord.transform.position;
                            }
                        } else {
                            narrationMoveTowards = (playerRef.transform.position + narrationPositionOffset);
                        }
                    } else {
                        narrationMoveTowards = (playerRef.transform.position + narrationPositionOffset);
                    }
                }
            } else if (GH.KitchenWindowGO != null || placeNarrationAtCamDefault) {
                narrationMoveTowards = GH.CameraRef.NarrationCoord.transform.position;
            }

            NarrationHolderGO.transform.position = narrationMoveTowards;
        }
        if (playerRef == null) {
            GetPlayerRef();
        }
    }

    /// <summary>
    /// Only one tutorial instance is kept; nothing is made in trailer mode or while one exists.
    /// </summary>
    public void CreateInteractTutorial() {
        if (!GH.TrailerMode && InteractTutorialRef == null) {
            InteractTutorialRef = Instantiate(Resources.Load("UI/UI_Objects/IngameUI/InteractTutorial")) as GameObject;
            InteractTutorialRef.GetComponent<InteractTutorial>().playerRef = playerRef;
            InteractTutorialRef.GetComponent<InteractTutorial>().gameHUDRef = this;
            InteractTutorialRef.transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// The tutorial box removes itself; InteractTutorialRef is not cleared here. Only calls with
    /// increaseCount advance the count toward interactTutorialCountMax.
    /// </summary>
    public void RemoveInteractTutorial(bool increaseCount = false) {
        if (InteractTutorialRef != null) {
            InteractTutorialRef.GetComponent<InteractTutorial>().RemoveTutorialBox();
            if (increaseCount) {
                interactTutorialCount++;
                if (interactTutorialCount >= interactTutorialCountMax) {
                    GH.hasSeenInteractTutorial = true;
                }
            }
        }
    }

    /// <summary>
    /// Unlike the other spawned elements this one keeps world position when parented, and is scaled
    /// to 0.6 on x and y.
    /// </summary>
    public void CreateTutorialArrows() {
        GameObject tempGO = Instantiate(Resources.Load("UI/UI_Objects/IngameUI/TutorialArrowHolder") as GameObject);
        TutorialArrowHolder tempSC = tempGO.GetComponent<TutorialArrowHolder>();
        tempGO.transform.SetParent(transform);
        tempGO.transform.localScale = new Vector3(.6f, .6f, 1f);
        tempSC.GetPlayerRef();
        tempSC.hudRef = this;
    }

    /// <summary>
    /// Builds door arrows only on Sunday outside the REALITY theme, when none are shown and fewer
    /// than two sets were built. The Hallway gets three arrows, every other room one, each anchored
    /// to the room script's doorArrowArrayRef entries.
    /// </summary>
    public void CreateDoorArrowTutorials() {
        if (GH.currentWeekday == WeekDay.SUNDAY && GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY && //we are on sunday day on dream realm and stuff
            GH.CurrentRoomScript != null && doorArrowArray == null && numOfTimesShownDoorArrows < 2 //and the arrows aren't already visible
            ) {
            // Counted before building, so a set that is later removed still counts toward the
            // limit of 2.
            numOfTimesShownDoorArrows++;
            if (GH.CurrentRoom.name != "Hallway") {
                doorArrowArray = new GameObject[1];
                doorArrowArray[0] = Instantiate(Resources.Load(doorArrowResourceRef)) as GameObject;
                doorArrowArray[0].transform.SetParent(transform, false);
                var tempSC = doorArrowArray[0].GetComponent<DoorArrowTutorial>();
                tempSC.GH = GH;
                tempSC.coordRef = GH.CurrentRoomScript.doorArrowArrayRef[0];

                // Only Kitchen and BathRoom point left; LivingRoom and any other name point right.
                switch (GH.CurrentRoom.name) {
                    case "Kitchen":
                        tempSC.pointLeft = true;
                        break;
                    case "LivingRoom":
                        tempSC.pointLeft = false;
                        break;
                    case "BathRoom":
                        tempSC.pointLeft = true;
                        break;
                    default:
                        break;
                }
            } else {
                // Needs at least three entries in doorArrowArrayRef; index 0 and 1 point right and
                // index 2 points left.
                doorArrowArray = new GameObject[3];
                for (int i = 0; i < 3; i++) {
                    doorArrowArray[i] = Instantiate(Resources.Load(doorArrowResourceRef)) as GameObject;
                    doorArrowArray[i].transform.SetParent(transform, false);
                    var tempSC = doorArrowArray[i].GetComponent<DoorArrowTutorial>();
                    tempSC.GH = GH;
                    tempSC.coordRef = GH.CurrentRoomScript.doorArrowArrayRef[i];

                    int roomToShow = i;
                    switch (roomToShow) {
                        case 0:
                            tempSC.pointLeft = false;
                            break;
                        case 1:
                            tempSC.pointLeft = false;
                            break;
                        case 2:
                            tempSC.pointLeft = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each arrow removes itself; the array is set to null in all cases, which re-enables
    /// CreateDoorArrowTutorials.
    /// </summary>
    public void RemoveDoorArrowTutorials() {
        if (doorArrowArray != null) {
            for (int i = 0; i < doorArrowArray.Length; i++) {
                if (doorArrowArray[i] != null) {
                    doorArrowArray[i].GetComponent<DoorArrowTutorial>().RemoveSelf();
                }
            }
        }
        doorArrowArray = null;
    }

    /// <summary>
    /// Hides the first active text with this name; enable is passed through to AnimateHide.
    /// instantTurnOff also deactivates the object straight away.
    /// </summary>
    public void TurnOffInteractionText(string interactionName, bool enable = true, bool instantTurnOff = false) {
        foreach (var tempTransform in listOfInteractionTexts) {
            if (tempTransform.name == interactionName && tempTransform.gameObject.activeSelf == true) {
                tempTransform.GetComponent<InteractionBox>().AnimateHide(enable);
                if (instantTurnOff) {
                    tempTransform.gameObject.SetActive(false);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Either deactivates all texts at once or plays each hide animation.
    /// </summary>
    public void TurnOffAllInteractionTexts(bool instantTurnOff = false) {
        foreach (var tempTransform in listOfInteractionTexts) {
            if (instantTurnOff) {
                tempTransform.gameObject.SetActive(false);
            } else {
                tempTransform.GetComponent<InteractionBox>().AnimateHide(true);
            }
        }
    }

    /// <summary>
    /// Activates before animating, since a deactivated object would not run its show animation.
    /// </summary>
    public void TurnOnInteractionText(string interactionName) {
        foreach (var tempTransform in listOfInteractionTexts) {
            if (tempTransform.name == interactionName) {
                tempTransform.gameObject.SetActive(true);
                tempTransform.GetComponent<InteractionBox>().AnimateShow();
                break;
            }
        }
    }

    /// <summary>
    /// Makes the text eligible to show without playing its show animation.
    /// </summary>
    public void EnableInteractionText(string interactionName) {
        foreach (var tempTransform in listOfInteractionTexts) {
            if (tempTransform.name == interactionName) {
                tempTransform.gameObject.SetActive(true);
                tempTransform.GetComponent<InteractionBox>().canShow = true;
                break;
            }
        }
    }

    public void UpdateInteractionTexts() {
        if (listOfInteractionTexts != null) {
            foreach (var tempTransform in listOfInteractionTexts) {
                tempTransform.GetComponent<InteractionBox>().UpdateText();
            }
        }
    }

    /// <summary>
    /// Only arms the clock; the box itself is created by Update on the next frame through
    /// CreateClockUI. Calling it again restarts the count from zero with the new length.
    /// </summary>
    public void ShowTimeOnHUD(float time = 3f, bool shouldCount = true, Transform customCoord = null) {
        if (!GH.TrailerMode) {
            timeCounter = 0f;
            timeCounterMax = time;
            isShowingClock = true;
            isCountingClock = shouldCount;
            customClockCoord = customCoord;
            PlayShowTimeSFX();
        }
    }

    public void ResumeCountingClock() {
        isCountingClock = true;
    }

    /// <summary>
    /// Stops Update from recreating the clock and lets the box remove itself.
    /// </summary>
    public void RemoveTimeFromHUD() {
        isShowingClock = false;
        if (clockRef != null) {
            clockRef.GetComponent<ClockUIHolder>().RemoveSelf(true);
        }
    }

    /// <summary>
    /// Only one clock exists at a time; a second call while one is alive is ignored, including its
    /// new time text.
    /// </summary>
    public void CreateClockUI(GameObject playerGO, string timeAsText, Transform customCoord = null) {
        if (clockRef == null) {
            clockRef = Instantiate(Resources.Load("UI/UI_Objects/ClockBox"), new Vector3(-10000, -10000, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
            clockRef.transform.SetParent(transform, false);
            ClockUIHolder clockScript = clockRef.GetComponent<ClockUIHolder>();
            clockScript.hudRef = this;
            clockScript.playerRef = playerGO;
            clockScript.timeAsText = timeAsText;
            clockScript.customCoord = customCoord;
        }
    }

    /// <summary>
    /// Destroys immediately without the removal animation the clock box runs on its own.
    /// </summary>
    public void RemoveClockUI() {
        if (clockRef != null) {
            Destroy(clockRef);
            clockRef = null;
        }
    }

    /// <summary>
    /// Also used by Update each frame while no player is found, so the HUD picks the player up once
    /// it spawns.
    /// </summary>
    public void GetPlayerRef() {
        playerRef = GameObject.FindGameObjectWithTag("Player");
        if (playerRef) {
            PI = playerRef.GetComponent<PlayerInput>();
        }
    }

    /// <summary>
    /// Ignored in trailer mode and while a prompt is already up. The coroutine is started by name
    /// so RemovePromptText can stop it by name.
    /// </summary>
    public void ShowPromptText(string text) {
        if (!GH.TrailerMode && !isShowingPrompt) {
            promptText.GetComponent<Text>().text = text;
            isShowingPrompt = true;
            StartCoroutine("ShowPromptAnim");
            Debug.Log("Prompt created with text: " + text);
        }
    }

    /// <summary>
    /// Stops a pending show first so a delayed ShowAnim cannot fire after the hide, then clears
    /// both show triggers before setting the hide triggers.
    /// </summary>
    public void RemovePromptText() {
        if (isShowingPrompt) {
            StopCoroutine("ShowPromptAnim");
            promptBoxAnim.ResetTrigger("ShowAnim");
            promptTextAnim.ResetTrigger("ShowAnim");
            promptBoxAnim.SetTrigger("HideAnim");
            promptTextAnim.SetTrigger("HideAnim");
            isShowingPrompt = false;
            Debug.Log("Prompt removed");
        }
    }

    /// <summary>
    /// Clears leftover hide triggers, then shows the box after 0.2 s and the text a further 1 s
    /// later, 1.2 s after the call.
    /// </summary>
    IEnumerator ShowPromptAnim() {
        promptBoxAnim.ResetTrigger("HideAnim");
        promptTextAnim.ResetTrigger("HideAnim");
        yield return new WaitForSeconds(0.2f);
        promptBoxAnim.SetTrigger("ShowAnim");
        yield return new WaitForSeconds(1f);
        promptTextAnim.SetTrigger("ShowAnim");
        yield return null;
    }

    /// <summary>
    /// Builds the panel only when none exists and GH reports the mental fortitude UI as enabled;
    /// otherwise the call does nothing. The last and new values give the panel its old and new
    /// fortitude and change stats.
    /// </summary>
    public void CreateMentalFortitudeUI(GameObject coord, int lastMFVal, int newMFVal, int lastMCVal, int newMCVal, bool doAdd = false, float countTimeMax = 0f) {
        if (mentalFortitudeGO == null) {
            if (GH.GetMFUIEnabled()) {
                mentalFortitudeGO = Instantiate(mentalFortitudeResourceRef, new Vector3(-10000, -10000, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
                mentalFortitudeGO.transform.SetParent(transform, false);
                mentalFortitudeGO.transform.localScale = new Vector3(1f, 1f, 1f);
                mentalFortitudeScript = mentalFortitudeGO.GetComponent<MentalFortitudeUI>();
                mentalFortitudeScript.GH = GH;
                mentalFortitudeScript.hudRef = this;
                mentalFortitudeScript.coordinate = coord;
                mentalFortitudeScript.doAdd = doAdd;
                mentalFortitudeScript.showCounterMax = countTimeMax;
                mentalFortitudeScript.lastMFValue = lastMFVal;
                mentalFortitudeScript.newMFValue = newMFVal;
                mentalFortitudeScript.lastMCValue = lastMCVal;
                mentalFortitudeScript.newMCValue = newMCVal;
            }
        }
    }

    /// <summary>
    /// Passes the current stats as both last and new values, so the panel shows the present state
    /// without a change. If a panel already exists and pauseIfAlreadyShowing is set, that panel is
    /// told to wait for the HUD exit trigger instead.
    /// </summary>
    public void ShowMentalFortitudeUI(GameObject coord, bool pauseIfAlreadyShowing = false, float countTime = 0f) {
        int currMF = GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat();
        int currMC = GH.MentalFortitudeHandlerRef.GetMentalChangeStat();
        if (mentalFortitudeGO == null){ //int lastMFVal, int newMFVal, int lastMCVal, int newMCVal
            CreateMentalFortitudeUI(coord, currMF, currMF, currMC, currMC, false, countTime);
        } else if(mentalFortitudeGO != null && pauseIfAlreadyShowing) {
            
            mentalFortitudeScript.waitForHudExitTrigger = true;
        }
    }

    public void SetMentalFortitudeText(string newText) {
        if (mentalFortitudeGO != null) {
            mentalFortitudeScript.ShowText(newText);
        }
    }

    /// <summary>
    /// Starts the panel's own removal sequence; ExecuteRemoveMentalFortitudeUI does the actual
    /// destroy.
    /// </summary>
    public void RemoveMentalFortitudeUI() {
        if (mentalFortitudeGO != null) {
            mentalFortitudeScript.DoRemoveSequence();
        }
    }

    /// <summary>
    /// Stops the panel's coroutines before destroying it and clears both references so
    /// CreateMentalFortitudeUI can build a new one.
    /// </summary>
    public void ExecuteRemoveMentalFortitudeUI() {
        if (mentalFortitudeGO != null) {
            mentalFortitudeScript.CloseAllEnumerators();
            Destroy(mentalFortitudeGO);
            mentalFortitudeGO = null;
            mentalFortitudeScript = null;
        }
    }

    /// <summary>
    /// Creates the narration box and starts writing; returns false without changing anything if a
    /// box already exists. Null arguments keep the current arrays, which ResumeNarrationText relies
    /// on.
    /// </summary>
    public bool CreateAndStartNH(string[] textArray = null, AudioSource[] voiceArray = null, bool isRealityText = false) {
        if (NarrationHolderGO == null) {
            //create and setup
            NarrationHolderGO = Instantiate(narrationResourceRef, new Vector3(-10000, -10000, 0), new Quaternion(0, 0, 0, 0)) as GameObject;
            NarrationHolderGO.transform.SetParent(transform, false);
            NarrationHolderGO.transform.localScale = new Vector3(1, 1, 1);
            narrationHolderAnimRef = NarrationHolderGO.GetComponent<Animator>();
            if (isRealityText) {
                // Reality text tints the box image and its text pure red.
                NarrationHolderGO.transform.FindChild("Image").GetComponent<Image>().color = new Color(1, 0, 0);
                NarrationHolderGO.transform.FindChild("TextHolder/Text").GetComponent<Text>().color = new Color(1, 0, 0);
            }

            if (textArray != null) {
                currentNarrationTextArray = textArray;
            }

            if (voiceArray != null) {
                currentNarrationVoiceArray = voiceArray;
            }

            // With an empty array the box is still created but no writing coroutine starts, so
            // nothing will remove it automatically.
            if (currentNarrationTextArray.Length > 0) {
                //int value will keep track on how many texts are visible
                numOfTextsUntilAutoRemove = currentNarrationTextArray.Length;
                // The enumerator is kept so WriteNarrationText can stop itself through
                // StopCoroutine once removal has begun.
                narrationCoroutineRef = WriteNarrationText();
                StartCoroutine(narrationCoroutineRef);
            }
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Shows lines from the front of currentNarrationTextArray one by one, waits on each voice,
    /// drops the shown line and voice, and starts RemoveNarrationHolder when the lines run out or
    /// removal was requested.
    /// </summary>
    IEnumerator WriteNarrationText() {
        var textMoveAnimRef = NarrationHolderGO.transform.FindChild("TextHolder").GetComponent<Animator>();
        Text textRef = NarrationHolderGO.transform.FindChild("TextHolder/Text").GetComponent<Text>();
        bool narrationLineIsVisible = true;
        isShowingNarrative = true;

        //Do Fade in Animation
        yield return new WaitForSeconds(narrationShowAnimTime);

        if (instantText) {
            while (currentNarrationTextArray.Length > 0) {
                //Check if player is scared or sad
                if ((GH.PlayerHandlerRef.moodAffectsNarration) ? (!GH.PlayerHandlerRef.GetScared() && !GH.PlayerHandlerRef.GetSad()) : true) {
                    if (!narrationLineIsVisible) {
                        //show the line
                        yield return new WaitForSeconds(0.5f);
                        NarrationHolderGO.transform.FindChild("Image").GetComponent<Animator>().SetTrigger("ShowAnim");
                        narrationLineIsVisible = true;
                        yield return new WaitForSeconds(1.0f);
                    }

                    textMoveAnimRef.SetTrigger("Reset");
                    textRef.text = currentNarrationTextArray[0];
                    narrationHolderAnimRef.SetTrigger("ShowText");

                    //A little longer before voice starts
                    yield return new WaitForSeconds(timeUntilVoiceBeginsAfterTextFade); //0.3f

                    // Without a voice each line stays for a fixed 3 seconds; with one the wait is
                    // the clip length. A line with a 4 s clip takes 0.3 + 4 + 0.2 s before the
                    // next step, plus the hide animation and timeBetweenTexts when more lines
                    // follow.
                    float waitTime = 3f;
                    if (currentNarrationVoiceArray != null && currentNarrationVoiceArray.Length > 0) {
                        //play the voice to go along with it, fit the volume to the correct level
                        currentNarrationVoiceArray[0].volume = GH.SoundRef.VoiceRefHandler.VoiceMaxVolume * GH.SoundRef.voiceVol;
                        currentNarrationVoiceArray[0].Play();
                        waitTime = currentNarrationVoiceArray[0].clip.length;
                    }
                    //wait until the voice has finished to continue, this should help with a lot of timing issues
                    yield return new WaitForSeconds(waitTime);

                    yield return new WaitForSeconds(timeAfterText); //0.2

                    if (currentNarrationTextArray.Length > 0) {
                        if (currentNarrationTextArray != null) {
                            currentNarrationTextArray = currentNarrationTextArray.Where(w => w != currentNarrationTextArray[0]).ToArray();
                            //Remove the dialogue option
                        }
                        if (currentNarrationVoiceArray != null) {
                            currentNarrationVoiceArray = currentNarrationVoiceArray.Where(w => w != currentNarrationVoiceArray[0]).ToArray();
                            //Remove the voice option
                        }
                        // Countdown example: 3 lines start at 3 and drop to 2, 1, 0; at 0 it is
                        // reset to -1 and removal is tagged.
                        if (numOfTextsUntilAutoRemove > 0) {
                            numOfTextsUntilAutoRemove -= 1;
                        }
                        if (numOfTextsUntilAutoRemove == 0) {
                            numOfTextsUntilAutoRemove = -1;
                            narrationTaggedForRemove = true;
                        }
                    }

                    //Check if the holder should be removed now
                    if (narrationTaggedForRemove || currentNarrationTextArray.Length == 0) {
                        if (narrationTaggedForRemove) {
                            Debug.Log("Narration Holder was tagged for remove, and is now being removed");
                        }
                        if (currentNarrationTextArray.Length == 0) {
                            Debug.Log("No more texts in the Narration Array found, removing");
                        }
                        if (!narrationIsBeingRemoved) {
                            StartCoroutine(RemoveNarrationHolder());
                            // Starting removal first and then stopping this coroutine ends the
                            // writing loop while RemoveNarrationHolder keeps running on its own.
                            StopCoroutine(narrationCoroutineRef);
                        }
                    } else {
                        // More lines remain: fade the text out, wait for that animation, blank it,
                        // and pause timeBetweenTexts before the next line.
                        narrationHolderAnimRef.SetTrigger("HideText");
                        yield return new WaitForSeconds(hideNarrationTextAnimTime);
                        textRef.text = string.Empty;
                        yield return new WaitForSeconds(timeBetweenTexts);
                        Debug.Log("Length of the NH_Array is " + currentNarrationTextArray.Length);
                    }
                } else {
                    // Hides the line image once per mood pause; the flag stops the trigger from
                    // firing every poll.
                    if (narrationLineIsVisible) {
                        NarrationHolderGO.transform.FindChild("Image").GetComponent<Animator>().SetTrigger("HideAnim");
                        narrationLineIsVisible = false;
                    }
                }
                yield return new WaitForSeconds(0.1f);
            }
        } else { // letter by letter
            int num = 0;
            // Appends one character per timeBetweenLetters; when the text equals the whole line,
            // it runs the same drop, countdown and removal steps as the whole-line branch.
            while (num < currentNarrationTextArray[0].Length) {
                textRef.text = textRef.text + currentNarrationTextArray[0][num++];
                if (textRef.text == currentNarrationTextArray[0]) {
                    yield return new WaitForSeconds(timeAfterText);
                    if (currentNarrationTextArray.Length > 0) {
                        if (currentNarrationTextArray != null) {
                            currentNarrationTextArray = currentNarrationTextArray.Where(w => w != currentNarrationTextArray[0]).ToArray(); //remove the dialogue option
                        }
                        if (currentNarrationVoiceArray != null) {
                            currentNarrationVoiceArray = currentNarrationVoiceArray.Where(w => w != currentNarrationVoiceArray[0]).ToArray(); //remove the voice option
                        }
                        if (numOfTextsUntilAutoRemove > 0) {
                            numOfTextsUntilAutoRemove -= 1;
                        }
                        if (numOfTextsUntilAutoRemove == 0) {
                            numOfTextsUntilAutoRemove = -1;
                            narrationTaggedForRemove = true;
                        }
                    }

                    //Check if the holder should be removed now
                    if (narrationTaggedForRemove || currentNarrationTextArray.Length == 0) {
                        if (narrationTaggedForRemove) {
                            Debug.Log("Narration Holder was tagged for remove, and is now being removed");
                        }
                        if (currentNarrationTextArray.Length == 0) {
                            Debug.Log("No more texts in the Narration Array found, removing");
                        }
                        if (!narrationIsBeingRemoved) {
                            StartCoroutine(RemoveNarrationHolder());
                            StopCoroutine(narrationCoroutineRef);
                        }
                    } else {
                        //Show the other text
                        narrationHolderAnimRef.SetTrigger("HideText");
                        yield return new WaitForSeconds(hideNarrationTextAnimTime);
                        num = 0;
                        textRef.text = string.Empty;
                        // Pending replacement arrays take over the queue here, between lines.
                        if (replacementTextArray != null) {
                            currentNarrationTextArray = replacementTextArray;
                            replacementTextArray = null;

                            if (replacementVoiceArray != null) {
                                currentNarrationVoiceArray = replacementVoiceArray;
                                replacementVoiceArray = null;
                            }
                        }
                        yield return new WaitForSeconds(timeBetweenTexts);
                    }
                    Debug.Log("Length of the NH_Array is " + currentNarrationTextArray.Length);

                    if (currentNarrationVoiceArray != null && currentNarrationVoiceArray.Length > 0) {
                        currentNarrationVoiceArray[0].Play();
                    }
                }
                yield return new WaitForSeconds(timeBetweenLetters);
            }
        }
    }

    /// <summary>
    /// Requests removal after the current line instead of cutting it off. With fadeOut the current
    /// voice is faded over its remaining time, clip length minus play position, e.g. 5 s at 2 s
    /// gives 3 s.
    /// </summary>
    public void TagNarrationTextForRemoval(bool fadeOut = false) {
        Debug.Log("Trying to Tag NH for Removal, NH variable is: " + NarrationHolderGO);
        if (NarrationHolderGO != null && !narrationIsBeingRemoved) {
            Debug.Log("NH was Tagged for Removal");
            narrationTaggedForRemove = true;
            if (currentNarrationVoiceArray != null && currentNarrationVoiceArray.Length > 0) {
                Debug.Log("Trying to Fade Sound, voice array is: " + currentNarrationVoiceArray);
                if (fadeOut) {
                    GH.SoundRef.DoFade(currentNarrationVoiceArray[0], currentNarrationVoiceArray[0].clip.length - currentNarrationVoiceArray[0].time, 0, currentNarrationVoiceArray[0].volume, false);
                }
            }
        }
    }

    /// <summary>
    /// Recreates the box with the remaining queue; nothing happens if no lines are left or a box
    /// still exists.
    /// </summary>
    public void ResumeNarrationText() {
        Debug.Log("Entered Resume Function");
        if (currentNarrationTextArray.Length > 0) {
            Debug.Log("Resuming Text");
            CreateAndStartNH(null);
        }
    }

    /// <summary>
    /// Plays the hide animation, waits its clip length, then destroys the box and resets the
    /// narration flags so a new box can be created. A second call during the wait does nothing.
    /// </summary>
    public IEnumerator RemoveNarrationHolder() {
        if (NarrationHolderGO != null && !narrationIsBeingRemoved) {
            Debug.Log("Narration Removal Coroutine Started");
            narrationIsBeingRemoved = true;
            narrationHolderAnimRef.SetTrigger("HideHolder");
            // Clears the countdown and tag first so a stale tag cannot end the next narration
            // early.
            numOfTextsUntilAutoRemove = -1;
            narrationTaggedForRemove = false;
            yield return new WaitForSeconds(removeNarrationTextAnimTime);
            Destroy(NarrationHolderGO);
            NarrationHolderGO = null;
            narrationHolderAnimRef = null;
            narrationIsBeingRemoved = false;
            isShowingNarrative = false;
        }
        yield return null;
    }

    //CODE FOR TEXT TREE HUD
    public void ShowTextTree(InteractionType currentInt, BaseVolume volumeScript, Vector3 coord) {
        if (!textTreeScriptRef.isActive) {
            textTreeScriptRef.volumeScript = volumeScript;
            textTreeScriptRef.isActive = true;
            textTreeScriptRef.transform.position = coord;
            textTreeScriptRef.StartTextTree(currentInt);
            textTreeScriptRef.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Hands control back to the volume that opened the tree before hiding it, then drops the
    /// volume reference.
    /// </summary>
    public void HideTextTree() {
        if (textTreeScriptRef.isActive) {
            if (textTreeScriptRef.volumeScript != null) {
                textTreeScriptRef.volumeScript.ResumeFromTextTree();
                textTreeScriptRef.volumeScript = null;
            }
            textTreeScriptRef.isActive = false;
            textTreeScriptRef.StartHidingTextTree();
        }
    }

    public bool GetTextTreeIsActive() {
        return textTreeScriptRef.isActive;
    }

    /// <summary>
    /// Show and Hide pairs for the leave prompts only fire their trigger on an actual change of
    /// state.
    /// </summary>
    public void ShowKWLeavePrompt() {
        if (!isShowingKWPrompt) {
            kwPromptTextAnim.SetTrigger("Show");
            isShowingKWPrompt = true;
        }
    }
    public void HideKWLeavePrompt() {
        if (isShowingKWPrompt) {
            kwPromptTextAnim.SetTrigger("Hide");
            isShowingKWPrompt = false;
        }
    }
    public void ShowWSLeavePrompt() {
        if (!isShowingWSPrompt) {
            wsPromptTextAnim.SetTrigger("Show");
            isShowingWSPrompt = true;
        }
    }
    public void HideWSLeavePrompt() {
        if (isShowingWSPrompt) {
            wsPromptTextAnim.SetTrigger("Hide");
            isShowingWSPrompt = false;
        }
    }

    /// <summary>
    /// The text is only replaced when the prompt is hidden; a call while it is showing keeps the
    /// old text.
    /// </summary>
    public void ShowBEInteractPrompt(string text) {
        if (!isShowingBEPrompt) {
            bePromptText.text = text;
            bePromptTextAnim.SetTrigger("Show");
            isShowingBEPrompt = true;
        }
    }
    public void HideBEInteractPrompt() {
        if (isShowingBEPrompt) {
            bePromptTextAnim.SetTrigger("Hide");
            isShowingBEPrompt = false;
        }
    }

    /// <summary>
    /// Played by ShowTimeOnHUD each time the clock is armed.
    /// </summary>
    public void PlayShowTimeSFX() {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.showTime, GH.SoundRef.SFXRef.showTimeVolume);
    }

    /// <summary>
    /// Read-only accessors for the private clock, tutorial and mental fortitude offsets, which have
    /// no other public access.
    /// </summary>
    public float ClockMoveSpeedMod {
        get {
            return clockMoveSpeedMod;
        }
    }

    public float ClockInstantMoveRange {
        get {
            return clockInstantMoveRange;
        }
    }

    public Vector3 ClockPositionOffset {
        get {
            return clockPositionOffset;
        }
    }

    public Vector3 InteractTutorialPositionOffset {
        get {
            return interactTutorialPositionOffset;
        }
    }

    public Vector3 MentalFortitudePlayerOffset {
        get {
            return mentalFortitudePlayerOffset;
        }
    }

    /// <summary>
    /// True while a mental fortitude panel instance is alive, including during its removal sequence
    /// until ExecuteRemoveMentalFortitudeUI runs.
    /// </summary>
    public bool CheckMentalFortitudeUIExists() {
        if (mentalFortitudeGO != null) {
            return true;
        }
        return false;
    }
}
