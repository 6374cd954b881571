/*
 * Creates and destroys the game's UI canvases on demand. The Create methods instantiate a prefab
 * from Resources when their canvas field is empty, pass the new script this wrapper and the
 * GameHandler, and for some screens change the game state. The Remove methods destroy the canvas
 * and clear both fields so it can be built again. Update maps the escape button to pausing or
 * resuming, letting the HUD close interaction menus first. OnGUI draws a custom cursor scaled to
 * the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using myNamespace;

public class UIWrapper : MonoBehaviour {

    public GameHandler GH;

	public GameObject MainMenuCanvas;
	public MainMenu MainMenuScript;

	public GameObject PauseMenuCanvas;
	public BaseUI PauseMenuScript;

	public GameObject OptionsMenuCanvas;
	public BaseUI OptionsMenuScript;

    public GameObject GameHUDCanvas;
    public GameHUD GameHUDScript;

    public GameObject WorkspaceUICanvas;
    public WorkspaceUI WorkspaceUIScript;

    public GameObject DayCounterCanvas;
    public DayCounterUI DayCounterScript;

    public GameObject StartScreenCanvas;
    public StartScreenUI StartScreenScript;

    public GameObject DailyChoiceUICanvas;
    public DailyChoiceUI DailyChoiceUIScript;

	public Texture2D mouseTex;
	/// <summary>
	/// OnGUI reads this to decide whether to draw the cursor texture; ToggleMouse sets it.
	/// </summary>
	protected bool showMouse;

	[HideInInspector] public bool rmHasPlayedRealityIntro;

	public  float buttonSizeModifier = 2f;
	public  int buttonWidth = 359; // Default size of buttons
	public  int buttonHeight = 119; // Default sizze of buttons
	public  int mouseSizeX = 63; // Default size of mouse icon
	public  int mouseSizeY = 58; // Default size of mouse icon
	public  int mouseModifier = 2;

    /// <summary>
    /// Cleared by CreateMainMenu and changed via SetCanPauseGame; while false, CreatePauseMenu only
    /// logs that it was blocked.
    /// </summary>
    private bool canPauseGame = true;

    [HideInInspector] public bool kwPromptCanActivate = true;

	protected GUIStyle versionTextStyle;

	private void Awake(){
		// Set vars
		mouseTex = Resources.Load ("UI/Textures/UI_Mouse_v5") as Texture2D;
		showMouse = false;

		// Set Text Styles
		versionTextStyle = new GUIStyle();
		versionTextStyle.font = Resources.Load ("Fonts/ClockFont") as Font;
		versionTextStyle.normal.textColor = Color.gray;
		versionTextStyle.fontSize = 12;
	}

	public void Start () {
		// Set inital refrences
		if (GH == null) { GH = GameObject.Find ("GameHandler").GetComponent<GameHandler> (); }
	}

	public void ResetWrapperVariables(){
		Debug.Log ("Resetting wrapper vars");
		rmHasPlayedRealityIntro = false;
	}

	private void Update(){
		//Toggle Pause
		if (Input.GetButtonDown ("EscapeButton")) {
            if (GH.CurrentState == GameState.GAME) {
                bool handledForSubMenu = false;
                if (GameHUDScript != null) {
                    // Escape goes to the HUD first; if it reports that it closed an interaction
                    // menu, the pause menu is not opened on the same press.
                    handledForSubMenu = GameHUDScript.ExitInteractionMenues(true);
                }
                if (!handledForSubMenu) {
                    CreatePauseMenu();
                }
            } else if (GH.CurrentState == GameState.PAUSE_MENU) {
                GH.ChangeGameState(GameState.GAME);
                RemovePauseMenu();
			}
		}
	}
		

	public void CreateHUD(){
		if (GameHUDCanvas == null) { 
			GameHUDCanvas = Instantiate (Resources.Load ("UI/Canvas/GameHUDCanvas")) as GameObject;
            GameHUDScript = GameHUDCanvas.GetComponent<GameHUD>();
			GameHUDScript.SetWrapperRef (this);
            GameHUDScript.SetGameHandlerRef (GH);
		}
	}

	public void RemoveHUD(float delay = 0f){
		if (GameHUDCanvas != null) { 
			if (GH != null && GH.SoundRef != null && GH.SoundRef.SFXRef != null) {
				// The SFX stop call runs as soon as removal is requested, before any delay has
				// passed.
				GH.SoundRef.SFXRef.StopMFUI_SFX ();
			}
			if (delay > 0f) {
				// RemoveHUD(1.5f) keeps the HUD up for 1.5 s, and the coroutine checks the canvas
				// again because it may have been removed in the meantime.
				StartCoroutine ("RemoveHUDDelay", delay);
			} else {
				// Nulling the fields lets a later CreateHUD build a new canvas, since CreateHUD
				// does nothing while GameHUDCanvas is set.
				GameHUDScript = null;
				Destroy (GameHUDCanvas);
				GameHUDCanvas = null;
			}
		}
	}

	private IEnumerator RemoveHUDDelay(float delay){
		yield return new WaitForSeconds (delay);
		if (GameHUDCanvas != null) { 
			GameHUDScript = null;
			Destroy (GameHUDCanvas);
			GameHUDCanvas = null;
		}
		yield return null;
	}

    public void CreateDayCounter() {
        if (DayCounterCanvas == null) {
            DayCounterCanvas = Instantiate(Resources.Load("UI/Canvas/DayCounterCanvas")) as GameObject;
            DayCounterScript = DayCounterCanvas.GetComponent<DayCounterUI>();
            DayCounterScript.SetWrapperRef(this);
            DayCounterScript.SetGameHandlerRef(GH);
        }
    }

    public void RemoveDayCounter() {
        if (DayCounterCanvas != null) {
            DayCounterScript = null;
            Destroy(DayCounterCanvas);
            DayCounterCanvas = null;
        }
    }

    public void CreateDailyChoice() {
        if (DailyChoiceUICanvas == null) {
            DailyChoiceUICanvas = Instantiate(Resources.Load("UI/Canvas/DailyChoiceCanvas")) as GameObject;
            DailyChoiceUIScript = DailyChoiceUICanvas.GetComponent<DailyChoiceUI>();
            DailyChoiceUIScript.SetWrapperRef(this);
            DailyChoiceUIScript.SetGameHandlerRef(GH);
        }
    }

    public void RemoveDailyChoice() {
        if (DailyChoiceUICanvas != null) {
            DailyChoiceUIScript = null;
            Destroy(DailyChoiceUICanvas);
            DailyChoiceUICanvas = null;
        }
    }

    public void CreateWorkspace() {
        // The workspace canvas is built only while the game is in WORKSPACE state; calls in other
        // states do nothing.
        if (WorkspaceUICanvas == null && GH.CurrentState == GameState.WORKSPACE) {
            if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY && GH.currentWeekday == WeekDay.MONDAY) {
                // On Mondays outside the REALITY theme, the "Mon"/"A" choice is marked as used
                // before the workspace opens.
                DailyChoiceHandler.DailyChoiceItem choice = new DailyChoiceHandler.DailyChoiceItem("Mon", "A");
                GH.DailyChoiceHandlerRef.SetUsedQuestion(choice);
            }
            WorkspaceUICanvas = Instantiate(Resources.Load("UI/Canvas/WorkspaceCanvas")) as GameObject;
            WorkspaceUIScript = WorkspaceUICanvas.GetComponent<WorkspaceUI>();
            WorkspaceUIScript.SetWrapperRef(this);
            WorkspaceUIScript.SetGameHandlerRef(GH);
        }
    }

    public void RemoveWorkspace() {
        if (WorkspaceUICanvas != null) {
            WorkspaceUIScript = null;
            Destroy(WorkspaceUICanvas);
            WorkspaceUICanvas = null;
        }
    }

    public void GoToMainMenuFromGame(bool shouldSaveGame = false) {
        if (shouldSaveGame) {
            // The optional save runs before the reset and reload; then the HUD is removed and the
            // main menu is created with cameFromGame set.
            GH.Save();
        }
        GH.ResetAndRemove();
        GH.Load();
        RemoveHUD();
        CreateMainMenu(true);
    }

	public void CreateMainMenu(bool cameFromGame = false){
		if (MainMenuCanvas == null) { 
			SetCanPauseGame(false);
			MainMenuCanvas = Instantiate (Resources.Load ("UI/Canvas/MainMenuCanvas")) as GameObject;
			MainMenuScript = MainMenuCanvas.GetComponent<MainMenu>();
			// rmCameFromGame is set only in the REALITY theme and only when cameFromGame is true,
			// as GoToMainMenuFromGame passes it.
			if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY && cameFromGame) { MainMenuScript.rmCameFromGame = true; }
			MainMenuScript.SetWrapperRef (this);
			MainMenuScript.SetGameHandlerRef (GH);
			GH.ChangeGameState (GameState.MAIN_MENU);
		}
	}

	public void RemoveMainMenu(){
		if (MainMenuCanvas != null) { 
			MainMenuScript = null;
			Destroy (MainMenuCanvas);
			MainMenuCanvas = null;
		}
	}

	public void CreatePauseMenu(){
		// Creation is refused when a pause menu already exists or when pausing has been disabled.
		if (PauseMenuCanvas == null && canPauseGame) {
			Debug.Log("Creating pause menu...");
			PauseMenuCanvas = Instantiate (Resources.Load ("UI/Canvas/PauseMenuCanvas")) as GameObject;
			PauseMenuScript = PauseMenuCanvas.GetComponent<PauseMenu>();
			PauseMenuScript.SetWrapperRef (this);
			PauseMenuScript.SetGameHandlerRef (GH);
			GH.ChangeGameState (GameState.PAUSE_MENU);
		} else {
			Debug.Log("Tried to create Pause Menu, but was blocked.");
		}
	}

	public void RemovePauseMenu(){
		if (PauseMenuCanvas != null) { 
			Debug.Log ("Removing pause menu...");
			// Time scale, audio pause and player controls are restored here, so every path through
			// RemovePauseMenu returns them to normal; the script is used before its reference is
			// cleared.
			GH.SoundRef.StopPauseMenuSound (false);
			Time.timeScale = 1f;
			AudioListener.pause = false;
			PauseMenuScript.SetPlayerControls (true);
			PauseMenuScript = null;
			Destroy (PauseMenuCanvas);
			PauseMenuCanvas = null;
			// An active text tree on the HUD is resumed once the pause canvas is gone.
			if (GameHUDScript != null && GameHUDScript.textTreeScriptRef != null && GameHUDScript.textTreeScriptRef.isActive) { GameHUDScript.textTreeScriptRef.ResumeFromPaused(); }
		}
	}

	public void CreateOptions(){
		if (OptionsMenuCanvas == null) { 
		}
	}

	public void RemoveOptions(){
		if (OptionsMenuCanvas != null) { 
		}
	}

    public void CreateStartScreen() {
        if (StartScreenCanvas == null) {
            Debug.Log("Creating Start Screen");
            StartScreenCanvas = Instantiate(Resources.Load("UI/Canvas/StartScreenCanvas")) as GameObject;
            StartScreenScript = StartScreenCanvas.GetComponent<StartScreenUI>();
            StartScreenScript.SetWrapper(this);
            StartScreenScript.SetGH(GH);
            GH.ChangeGameState(GameState.START_GAME_HELP);
        }
    }

    public void RemoveStartScreen() {
        if (StartScreenCanvas != null) {
            Debug.Log("Removing Start Screen");
            Destroy(StartScreenCanvas);
            StartScreenCanvas = null;
            StartScreenScript = null;
        }
    }

	public void CreateMouseInput(){
	}

    public void SetCanPauseGame(bool canPause) {
        canPauseGame = canPause;
    }

	private void OnGUI(){
		// The GUI matrix scales from the original design size to the current screen, so a screen
		// twice the original width gives an x scale of 2.
		Vector2 ratio = new Vector2 (AspectUtility.screenWidth / GameHandler.originalWidth, AspectUtility.screenHeight / GameHandler.originalHeight);
		Matrix4x4 matrixResult = Matrix4x4.identity;
		matrixResult.SetTRS (new Vector3 (1f, 1f, 1f), Quaternion.identity, new Vector3 (ratio.x, ratio.y, 1f));

		GUI.matrix = matrixResult;

		if (showMouse) { 
			// With the defaults 63×58 and modifier 2, integer division draws the cursor at 31×29
			// and offsets it up and left by 7 and 6.
			GUI.DrawTexture (new Rect (Event.current.mousePosition.x - mouseSizeX/ 8, Event.current.mousePosition.y - mouseSizeY / 9, 
				mouseSizeX / mouseModifier, mouseSizeY / mouseModifier),
				mouseTex);
		}
			
		// Resetting the matrix stops this scaling from affecting other OnGUI drawing.
		GUI.matrix = Matrix4x4.identity;
	}


	public void ToggleMouse(bool enabled = false){
		showMouse = enabled;
		if (showMouse) {
			// Showing the custom cursor unlocks the system cursor, and hiding it locks the system
			// cursor.
			Cursor.lockState = CursorLockMode.None;
		} else {
			Cursor.lockState = CursorLockMode.Locked;
		}
	}

    public void ToggleVersionNumber(bool enabled) {
        if (enabled) {
            // Toggles a child named Canvas under the GameHandler object, which must exist.
            GH.transform.FindChild("Canvas").gameObject.SetActive(true);
        } else {
            GH.transform.FindChild("Canvas").gameObject.SetActive(false);
        }
        
    }

    public void PlayClickButtonSFX() {
        GH.SoundRef.SFXRef.PlaySFX(GH.SoundRef.SFXRef.buttonPress, GH.SoundRef.SFXRef.buttonPressVolume, 0f);
    }

}
