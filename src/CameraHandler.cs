/*
 * Drives the camera's position each frame through three independent modes: an idle drift that
 * lerps toward random nearby points, pointer following driven by the mouse or an EyeX gaze point,
 * and arrow-key panning with a short slide after release. All three share currentCenter, the point
 * the idle drift wanders around. Update runs them in that order, each writing transform.position,
 * so a later active mode overrides an earlier one. Shake strength is set by the SetShakeRating
 * methods, which only act when GH reports camera shake enabled. The component also shows and hides
 * the white-out and black-out ScreenNoise overlays.
 */
using UnityEngine;
using Tobii.EyeX.Framework;

public class CameraHandler : MonoBehaviour {
	/// <summary>
	/// Recorded in currentRating by the SetShakeRating methods; Update reads the shake parameters
	/// rather than this value.
	/// </summary>
	public enum ShakeRating{
		SHAKE_ONE,
		SHAKE_TWO,
		SHAKE_THREE,
		SHAKE_FOUR,
		INTENSE_ONE,
		INTENSE_TWO,
		INTENSE_THREE
	};
	public Camera cameraComponentRef;
	public GameHandler GH;

	/// <summary>
	/// Resting position; its z of -10 is kept by every mode and is what GetCamDepth returns.
	/// </summary>
	protected Vector3 normalPos = new Vector3(0, 0, -10); 
	private bool idleCamMovement = true;
	public ShakeRating currentRating;
	private Vector3 lastPosition;
	private Vector3 newPosition = new Vector3(0, 0, -10);
	/// <summary>
	/// A drift target counts as reached within this distance, at which point Update picks the next
	/// target.
	/// </summary>
	private float acceptedDist = 0.005f;
	/// <summary>
	/// Lerp factor for the current drift hop, advanced by camSpeed per second, so one hop lasts
	/// about 1/camSpeed seconds (2.5 s at 0.4).
	/// </summary>
	private float camMoveCounter = 0;

	private float sideMovement = 0.2f;
	private float heightMovement = 0.2f;
	private float camSpeed = 0.4f;

	public EyeXHost eyeXHost;
	public IEyeXDataProvider<EyeXGazePoint> gazePointProvider;
	// Used when the input is eye tracking.
	private bool isEyeTracking;

	/// <summary>
	/// Idle drift targets are chosen around this centre. Mouse and arrow-key modes move it, and
	/// ResetCameraPosition and disabling pointer follow return it to normalPos.
	/// </summary>
	protected Vector3 currentCenter = new Vector3(0, 0, -10);
	public bool moveTowardsMouse = false;
	protected Vector3 moveToPos = new Vector3(0, 0, -10);
	protected float moveToMouseSpeed = 0.5f;
	protected float moveLengthModifier = 80; // For mouse
	protected float moveMinDistance = 0.5f; // For mouse
    /// <summary>
    /// These four bounds clamp currentCenter in pointer mode; the allowed range is not centred on
    /// zero.
    /// </summary>
    protected float maxHorizontalLeftMove = -3.29f; // For mouse
	protected float maxHorizontalRightMove = 2.57f; // For mouse
	protected float maxVerticalUpMove = 4.44f; // For mouse
	protected float maxVerticalDownMove = -2.1f; // For mouse

	public bool moveWithArrowKeys = false;
	private float moveSpeedKeys = 3f; // For arrow keys
	/// <summary>
	/// Two-element [min, max] arrays supplied by ToggleMoveWithKeys. They must be set before
	/// arrow-key mode runs, because Update indexes them every frame.
	/// </summary>
	private float[] maxHorizontalMoveKeys; //For arrow keys
	private float[] maxVerticalMoveKeys; //For arrow keys
	/// <summary>
	/// After the keys are released, the camera keeps sliding for up to this many seconds.
	/// </summary>
	private float moveDelayCounterMax = 0.35f; // For arrow keys
	private float moveDelayCounter = 0f; // For arrow keys
	/// <summary>
	/// Slide speed multiplier at release. It shrinks each frame by deltaTime times
	/// moveDelayDecelModCounter, which itself shrinks at 2 per second, so the slide eases out.
	/// </summary>
	private float moveDelayCounterDeceleratorMax = 0.35f; // For arrow keys
	private float moveDelayCounterDecelerator = 0f; // For arrow keys
	private float moveDelayDecelModCounterMax = 1f; // For arrow keys
	private float moveDelayDecelModCounter = 0f; // For arrow keys
	private bool hasDoneFirstPress = false; // For arrow keys
	private bool lastMovedLeft = false; // For arrow keys
	private bool lastMovedUp = false; // For arrow keys
	private bool lastMovedRight = false; // For arrow keys
	private bool lastMovedDown = false; // For arrow keys

	public GameObject NarrationCoord;
	public GameObject WhiteOutGO;
	public GameObject BlackOutGO;
	public ScreenNoise WhiteOutScript;
	public ScreenNoise BlackOutScript;
	public bool hasRunInit = false;

    private void Awake()
    {
        // The gaze provider is only created here; ToggleEyeTracking starts and stops it.
        eyeXHost = EyeXHost.GetInstance();
        gazePointProvider = eyeXHost.GetGazePointDataProvider(GazePointDataMode.LightlyFiltered);
        // Falls back to a Camera on this same object when none was assigned.
        if (cameraComponentRef == null)
        {
            cameraComponentRef = this.GetComponent<Camera>();
        }

        lastPosition = transform.position;
        // Primes the slide values so the first release starts at full slide strength.
        moveDelayCounterDecelerator = moveDelayCounterDeceleratorMax;
        moveDelayDecelModCounter = moveDelayDecelModCounterMax;
    }

    // Use this for initialization
    void Start () {
        // Snaps to the resting point regardless of where the object was placed in the scene.
        transform.position = normalPos;
		if(GH == null){
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		}
		// With camera shake turned off in GH, idle drift starts disabled, and ToggleCamIdle and
		// the shake setters keep it off.
		if (!GH.GetIsCamShake()) {
			idleCamMovement = false;
		}
		// Lets other code tell that Start has finished and GH is set.
		hasRunInit = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (idleCamMovement) {
			camMoveCounter += Time.deltaTime * camSpeed;
			// Once the current target is reached, the next random target lies within ±sideMovement
			// and ±heightMovement of currentCenter. For example, at rating 1 (0.15) with the
			// centre at (0,0), x and y both fall in [-0.15, 0.15].
			if (Vector3.Distance (transform.position, newPosition) <= acceptedDist) {
				lastPosition = transform.position;
				newPosition = new Vector3 (Random.Range (-sideMovement, sideMovement) + currentCenter.x, Random.Range (-heightMovement, heightMovement) + currentCenter.y, normalPos.z);
				camMoveCounter = 0;
			}
			// Lerp clamps the factor at 1, so the camera sits on the target until the distance
			// check above picks a new one.
			transform.position = Vector3.Lerp (lastPosition, newPosition, camMoveCounter);
		}

		if (moveTowardsMouse) {
			float mouseX = 0;
			float mouseY = 0;
			// Gaze is used only when a user is present and ToggleEyeTracking has enabled it;
			// otherwise the mouse position is read.
			if (eyeXHost.UserPresence == EyeXUserPresence.Present && isEyeTracking) {
				EyeXGazePoint mouse = gazePointProvider.Last;
				mouseX = mouse.Screen.x;
				mouseY = mouse.Screen.y;
			}
			else {
				mouseX = Input.mousePosition.x;
				mouseY = Input.mousePosition.y;
			}

			// Clamping to the screen keeps a pointer outside the window from pushing the target
			// further out.
			if (mouseX > AspectUtility.screenWidth) {
				mouseX = AspectUtility.screenWidth;
			}
			if (mouseX < 0) {
				mouseX = 0;
			}
			if (mouseY > AspectUtility.screenHeight) {
				mouseY = AspectUtility.screenHeight;
			}
			if (mouseY < 0) {
				mouseY = 0;
			}
			// The target is the offset from screen centre in pixels divided by moveLengthModifier.
			// On a 1920-wide screen with the modifier at 80, a pointer at the right edge gives x =
			// (1920 - 960) / 80 = 12, which the bounds below then cut to 2.57.
			moveToPos.x = (mouseX - (AspectUtility.screenWidth / 2)) / moveLengthModifier;
			moveToPos.y = (mouseY - (AspectUtility.screenHeight / 2)) / moveLengthModifier;
			// Whenever the tracker reports a user present, regardless of isEyeTracking, a dead
			// zone of moveMinDistance applies so small jitter doesn't move the camera. With no
			// user present, the camera always eases toward the target.
			if (eyeXHost.UserPresence == EyeXUserPresence.Present) {
				if (Vector3.Distance (moveToPos, currentCenter) > moveMinDistance) {
					// Each frame covers moveToMouseSpeed × deltaTime of the remaining distance
					// from the current position, so movement slows as the target nears.
					currentCenter = Vector3.Lerp (transform.position, moveToPos, moveToMouseSpeed * Time.deltaTime);
				}
			}
			else {
				currentCenter = Vector3.Lerp (transform.position, moveToPos, moveToMouseSpeed * Time.deltaTime);
			}
			if (currentCenter.x < maxHorizontalLeftMove) {
				currentCenter.x = maxHorizontalLeftMove;
			}
			if (currentCenter.x > maxHorizontalRightMove) {
				currentCenter.x = maxHorizontalRightMove;
			}
			if (currentCenter.y < maxVerticalDownMove) {
				currentCenter.y = maxVerticalDownMove;
			}
			if (currentCenter.y > maxVerticalUpMove) {
				currentCenter.y = maxVerticalUpMove;
			}
			transform.position = currentCenter;
		}

		if (moveWithArrowKeys) {
			float yChange = 0;
			float xChange = 0;
			bool doMove = false;
			currentCenter = transform.position;
			// Axis values beyond ±0.2 count as pressed, and a pressed axis moves moveSpeedKeys (3)
			// units per second.
			float verAxis = Input.GetAxis ("Vertical");
			float horAxis = Input.GetAxis ("Horizontal");
			if (horAxis > 0.2f) {
				xChange = xChange + (moveSpeedKeys * Time.deltaTime);
				doMove = true;
			}
			if (horAxis < -0.2f) {
				xChange = xChange - (moveSpeedKeys * Time.deltaTime);
				doMove = true;
			}
			if (verAxis > 0.2f) {
				yChange = yChange + (moveSpeedKeys * Time.deltaTime);
				doMove = true;
			}
			if (verAxis < -0.2f) {
				yChange = yChange - (moveSpeedKeys * Time.deltaTime);
				doMove = true;
			}
			currentCenter = new Vector3 (currentCenter.x + xChange, currentCenter.y + yChange, currentCenter.z);
			// Any press resets the slide state and records which directions moved, so a diagonal
			// press slides diagonally after release.
			if (doMove) {
				moveDelayCounter = 0;
				moveDelayCounterDecelerator = moveDelayCounterDeceleratorMax;
				moveDelayDecelModCounter = moveDelayDecelModCounterMax;
				hasDoneFirstPress = true;
				// Check direction moved
				if (xChange > 0) {
					lastMovedRight = true;
				} else {
					lastMovedRight = false;
				}
				if (xChange < 0) {
					lastMovedLeft = true;
				} else {
					lastMovedLeft = false;
				}
				if (yChange > 0) {
					lastMovedUp = true;
				} else {
					lastMovedUp = false;
				}
				if (yChange < 0) {
					lastMovedDown = true;
				} else {
					lastMovedDown = false;
				}
			} else {
				// No slide happens before the first press. Just after release the slide runs at
				// 0.35 × 3 = 1.05 units per second and fades from there over at most 0.35 s.
				if (moveDelayCounter < moveDelayCounterMax && hasDoneFirstPress) {
					moveDelayCounter = moveDelayCounter + Time.deltaTime;
					float slideSpeed = moveDelayCounterDecelerator * moveSpeedKeys * Time.deltaTime;
					if (lastMovedLeft) {
						currentCenter.x = currentCenter.x - slideSpeed;
					}
					if (lastMovedRight) {
						currentCenter.x = currentCenter.x + slideSpeed;
					}
					if (lastMovedDown) {
						currentCenter.y = currentCenter.y - slideSpeed;
					}
					if (lastMovedUp) {
						currentCenter.y = currentCenter.y + slideSpeed;
					}
					if (moveDelayCounterDecelerator > 0) {
						moveDelayCounterDecelerator = moveDelayCounterDecelerator - (Time.deltaTime * moveDelayDecelModCounter);
					}
					if (moveDelayDecelModCounter > 0) {
						moveDelayDecelModCounter = moveDelayDecelModCounter - (Time.deltaTime*2f);
					}
				}
			}

			// Index 0 is the minimum and index 1 the maximum of each bound array.
			if (currentCenter.x < maxHorizontalMoveKeys[0]) {
				currentCenter.x = maxHorizontalMoveKeys [0];
			}
			if (currentCenter.x > maxHorizontalMoveKeys[1]) {
				currentCenter.x = maxHorizontalMoveKeys [1];
			}
			if (currentCenter.y < maxVerticalMoveKeys[0]) {
				currentCenter.y = maxVerticalMoveKeys [0];
			}
			if (currentCenter.y > maxVerticalMoveKeys[1]) {
				currentCenter.y = maxVerticalMoveKeys [1];
			}
			transform.position = currentCenter;
		}
	}

	/// <summary>
	/// Enabling resets hasDoneFirstPress so no slide from an earlier session carries over. Bounds
	/// are stored in both branches, so disabling with the defaults clears them, and enabling needs
	/// real two-element arrays.
	/// </summary>
	public void ToggleMoveWithKeys(bool enable, float[] xBounds = null, float[] yBounds = null){
		if(enable){
			maxHorizontalMoveKeys = xBounds;
			maxVerticalMoveKeys = yBounds;
			moveWithArrowKeys = true;
			hasDoneFirstPress = false;
			moveDelayCounterDecelerator = moveDelayCounterDeceleratorMax;
			moveDelayDecelModCounter = moveDelayDecelModCounterMax;
		}else{
			moveWithArrowKeys = false;
			maxHorizontalMoveKeys = xBounds;
			maxVerticalMoveKeys = yBounds;
		}
	}

	/// <summary>
	/// Disabling stops gaze input and recentres idle drift on normalPos without moving the camera.
	/// Enabling turns gaze tracking on, stops idle drift, and sets the pointer scaling and easing
	/// speed.
	/// </summary>
	public void ToggleMoveTowardsMouse(bool enable = true, float lengthMod = 90, float mouseSpeed = 0.35f){
		moveTowardsMouse = enable;
		if (!moveTowardsMouse) {
			ToggleEyeTracking (false);
			currentCenter = normalPos;
		} else {
			ToggleEyeTracking(true);
			idleCamMovement = false;
			Input.mousePosition.Set (0, 0, 0);
			moveLengthModifier = lengthMod;
			moveToMouseSpeed = mouseSpeed;
		}
	}

	public void ToggleEyeTracking(bool enable)
	{
		if (enable)
		{
			gazePointProvider.Start();
			isEyeTracking = true;
		}
		else
		{
			gazePointProvider.Stop();
			isEyeTracking = false;
		}
	}

	/// <summary>
	/// When camera shake is disabled in GH, the argument is ignored and idle drift stays off.
	/// </summary>
	public void ToggleCamIdle(bool enable = true){
		if (GH.GetIsCamShake()) {
			idleCamMovement = enable;
		} else {
			idleCamMovement = false;
		}
	}

	public float GetCamDepth(){
		return normalPos.z;
	}

	/// <summary>
	/// Idle drift resumes only when the caller passes false and GH has camera shake on.
	/// </summary>
	public void ResetCameraPosition(bool disableIdleMovement = true){
		idleCamMovement = !disableIdleMovement && GH.GetIsCamShake();
		transform.position = normalPos;
		currentCenter = normalPos;
	}

	/// <summary>
	/// Nothing changes while the player is scared, so an intense rating set earlier stays.
	/// </summary>
	public void UpdateCameraShakeLevel(){
		if (GH.PlayerHandlerRef.GetScared ()) {
			//Do Nothing
		} else {
			// Sunday, Monday and Saturday get rating 1, Tuesday and Wednesday get 2, and Thursday
			// and Friday get 3. Nothing changes while GH.CurrentRoom is null.
			if ( GH.CurrentRoom != null ) {
				myNamespace.WeekDay currentDay = GH.currentWeekday;
				if (currentDay == myNamespace.WeekDay.SUNDAY || currentDay == myNamespace.WeekDay.MONDAY) {
					SetShakeRating_1 ();
				} else if (currentDay == myNamespace.WeekDay.TUESDAY || currentDay == myNamespace.WeekDay.WEDNESDAY) {
					SetShakeRating_2 ();
				} else if (currentDay == myNamespace.WeekDay.THURSDAY || currentDay == myNamespace.WeekDay.FRIDAY) {
					SetShakeRating_3 ();
				} else if (currentDay == myNamespace.WeekDay.SATURDAY) {
					SetShakeRating_1 ();
				}
			}
		}
	}

	/// <summary>
	/// Each setter does nothing when camera shake is off; otherwise it enables idle drift and sets
	/// the drift range and speed. Ratings 1 to 4 widen the range from 0.15 to 0.3 and raise speed
	/// from 0.4 to 0.8. A hop already under way keeps its chosen target until it is reached.
	/// </summary>
	public void SetShakeRating_1(){
		if (GH.GetIsCamShake ()) {
			idleCamMovement = true;
			sideMovement = 0.15f;
			heightMovement = 0.15f;
			camSpeed = 0.4f;
			currentRating = CameraHandler.ShakeRating.SHAKE_ONE;
		}
	}

	public void SetShakeRating_2(){
		if (GH.GetIsCamShake ()) {
			idleCamMovement = true;
			sideMovement = 0.2f;
			heightMovement = 0.2f;
			camSpeed = 0.5f;
			currentRating = CameraHandler.ShakeRating.SHAKE_TWO;
		}
	}

	public void SetShakeRating_3(){
		if (GH.GetIsCamShake ()) {
			idleCamMovement = true;
			sideMovement = 0.25f;
			heightMovement = 0.25f;
			camSpeed = 0.6f;
			currentRating = CameraHandler.ShakeRating.SHAKE_THREE;
		}
	}

	public void SetShakeRating_4(){
		if (GH.GetIsCamShake ()) {
			idleCamMovement = true;
			sideMovement = 0.3f;
			heightMovement = 0.3f;
			camSpeed = 0.8f;
			currentRating = CameraHandler.ShakeRating.SHAKE_FOUR;
		}
	}

	/// <summary>
	/// Intense ratings use a tight 0.1 range with much faster hops: at camSpeed 2, 4 and 6, each
	/// hop lasts about 0.5, 0.25 and 0.17 seconds, giving a jitter rather than a drift.
	/// </summary>
	public void SetShakeRatingIntense_1(){
		if (GH.GetIsCamShake ()) {
			Debug.Log ("Set Intense One");
			idleCamMovement = true;
			sideMovement = 0.1f;
			heightMovement = 0.1f;
			camSpeed = 2.0f;
			currentRating = CameraHandler.ShakeRating.INTENSE_ONE;
		}
	}

	public void SetShakeRatingIntense_2(){
		if (GH.GetIsCamShake ()) {
			Debug.Log ("Set Intense Two");
			idleCamMovement = true;
			sideMovement = 0.1f;
			heightMovement = 0.1f;
			camSpeed = 4.0f;
			currentRating = CameraHandler.ShakeRating.INTENSE_TWO;
		}
	}

	public void SetShakeRatingIntense_3(){
		if (GH.GetIsCamShake()) {
			Debug.Log("Set Intense Three");
			idleCamMovement = true;
			sideMovement = 0.1f;
			heightMovement = 0.1f;
			camSpeed = 6.0f;
			currentRating = CameraHandler.ShakeRating.INTENSE_THREE;
		}
	}
		
	/// <summary>
	/// On first show, the overlay is activated and its ScreenNoise is cached and given GH. If the
	/// overlay is already active, a pending Hide trigger is cleared so an earlier hide request
	/// doesn't override the new show.
	/// </summary>
	public void ShowWhiteOut(bool doShow = true){
		if (!WhiteOutGO.activeSelf) {
			WhiteOutGO.SetActive (true);
			WhiteOutScript = WhiteOutGO.GetComponent<ScreenNoise> ();
			WhiteOutScript.GH = GH;
			if (doShow) {
				WhiteOutScript.DoShowAnim ();
			}
		} else {
			WhiteOutScript.animRef.ResetTrigger("Hide");
			if (doShow) {
				WhiteOutScript.DoShowAnim ();
			}
		}
	}

	/// <summary>
	/// Does nothing when the overlay is inactive; shoudAnimate picks RemoveSelfAnim over the
	/// immediate RemoveSelf.
	/// </summary>
	public void HideWhiteOut(bool shoudAnimate = true){
		if (WhiteOutGO.activeSelf) {
			if (shoudAnimate) {
				WhiteOutScript.RemoveSelfAnim ();
			} else {
				WhiteOutScript.RemoveSelf ();
			}
		}
	}

	/// <summary>
	/// Only acts when the overlay is inactive, so calling it again while shown neither replays the
	/// animation nor updates senseFearObjects.
	/// </summary>
	public void ShowBlackOut(bool senseFearObjects = false){
		if (!BlackOutGO.activeSelf) {
			BlackOutGO.SetActive (true);
			BlackOutScript = BlackOutGO.GetComponent<ScreenNoise> ();
			BlackOutScript.GH = GH;
			BlackOutScript.senseFearObjects = senseFearObjects;
			BlackOutScript.DoShowAnim ();
		}
	}

	/// <summary>
	/// Only one overlay gets the setting: BlackOutScript whenever it has been assigned, otherwise
	/// WhiteOutScript. With neither cached, the call has no effect.
	/// </summary>
	public void ToggleBlackAndWhiteOutCustomFollow(bool enable, Vector2 customPos){
		if (BlackOutScript != null) {
			BlackOutScript.followCustomPosition = enable;
			BlackOutScript.customPosition = customPos;
		} else if (WhiteOutScript != null) {
			WhiteOutScript.followCustomPosition = enable;
			WhiteOutScript.customPosition = customPos;
		}
	}
		
	/// <summary>
	/// Mirrors HideWhiteOut for the black-out overlay.
	/// </summary>
	public void HideBlackOut(bool shoudAnimate = true){
		if (BlackOutGO.activeSelf) {
			if (shoudAnimate) {
				BlackOutScript.RemoveSelfAnim ();
			} else {
				BlackOutScript.RemoveSelf ();
			}
		}
	}
}
