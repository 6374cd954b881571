/*
 * Drives one in-world interaction menu: it follows a scene anchor, builds a vertical list of text
 * items from the selection set picked by that anchor's name, and lets the player step through the
 * list and choose one. EnteredMenu starts a coroutine that turns the player's position into canvas
 * coordinates, creates the items there, fades them in and highlights the first. PressedUp,
 * PressedDown and SelectedCurrent then move the highlight and the marker, and a choice is passed
 * to the linked volume. AnimateFadeOut ends the session by fading the items out one by one and
 * destroying them, so arrayOfMenuItems is null between sessions and is rebuilt on each entry. Item
 * labels depend on the current theme and, in the reality theme, on the weekday.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/* Manages Each Interaction Menu (Volumes) in the scene
 * Each Menu has an InteractionMenu attached
 * This script goes through the process of Creating the UI items required in its menu
 * Allows player to navigate the high-level menu to do things like play games and sleep
 */

public class InteractionMenu : MonoBehaviour
{
	/// <summary>
	/// Player object; EnteredMenuSeq fills it from the current room when it is left unset.
	/// </summary>
	public GameObject playerRef;

	/// <summary>
	/// Scene anchor this menu follows each frame. Its name selects both the selection set in
	/// GetSelections and the volume looked up in Start, so renaming it in the scene breaks both
	/// lookups.
	/// </summary>
	public GameObject coord;

	public GameObject VolumeRef;

	/// <summary>
	/// Volume component that receives the chosen interaction and is told when the menu is exited.
	/// It stays null when no matching volume exists, and BackPressed then returns input to the
	/// player itself.
	/// </summary>
	public BaseVolume VolumeCodeRef;

	public GameHandler GH;

	public GameObject markerRef;

	/// <summary>
	/// Marker component on markerRef, linked back to this menu in Start and moved to the
	/// highlighted index.
	/// </summary>
	protected InteractionMarker markerCodeRef;

	/// <summary>
	/// Anchor position captured in Start and restored by AnimateFadeOut.
	/// </summary>
	protected Vector3 coordOriginalPos;

	/// <summary>
	/// Entries shown by this menu. Index i of MenuItems matches index i of arrayOfMenuItems, and a
	/// BLANK entry marks where the visible list ends.
	/// </summary>
	public myNamespace.IntMenuSelections Selections;

	/// <summary>
	/// Created UI items, with one slot per possible selection. The array is null between sessions,
	/// and slots whose entry is BLANK are null.
	/// </summary>
	public GameObject[] arrayOfMenuItems;

	public bool isMenuActive = true;

	/// <summary>
	/// Player position in canvas units, with the canvas centre as origin. It is computed on entry
	/// and used to place every item.
	/// </summary>
	public Vector2 PlayerScreenPos;
	/// <summary>
	/// Resources path of the item prefab that CreateMenuItem instantiates.
	/// </summary>
	protected string pathToMenuItem = "UI/UI_Objects/IngameUI/InteractionMenu/InteractionItemHolder";

	/// <summary>
	/// Index into Selections.MenuItems of the highlighted entry.
	/// </summary>
	private int currentSelection;

	/// <summary>
	/// Delay in seconds between successive items starting their fade-in or fade-out.
	/// </summary>
	private float timeBetweenItemFade = 0.1f;

	/// <summary>
	/// Vertical step between items; item i sits i times this distance below the first.
	/// </summary>
	protected float spaceBetweenItems = 26f;

	protected float offSetY = -10f;

	/// <summary>
	/// Horizontal offset of every item from the player's canvas position; offSetY does the same job
	/// vertically.
	/// </summary>
	protected float offSetX = 55f;

	/// <summary>
	/// True from AnimateFadeOut until FadeOutMenu has destroyed the items.
	/// </summary>
	public bool isFadingOut;

	/// <summary>
	/// True from EnteredMenu until AnimateFadeOut.
	/// </summary>
	public bool isInMenu;

	/// <summary>
	/// Read-only access to the layout values, so other code can match this menu's spacing without
	/// changing it.
	/// </summary>
	public float SpaceBetweenItems
	{
		get
		{
			return spaceBetweenItems;
		}
	}

	public float OffSetY
	{
		get
		{
			return offSetY;
		}
	}

	public float OffSetX
	{
		get
		{
			return offSetX;
		}
	}

	/// <summary>
	/// Links the marker, reads the selection set and connects the volume. Selections must be read
	/// before the canTakeInteraction check, and a menu that cannot take interaction starts inactive
	/// with its marker hidden at once.
	/// </summary>
	private void Start()
	{
		// Null makes the first CreateMenuItems call build the items.
		arrayOfMenuItems = null;
		markerCodeRef = markerRef.GetComponent<InteractionMarker>();
		markerCodeRef.MenuRef = this;
		markerCodeRef.MoveToIdle();
		markerCodeRef.playerRef = playerRef;
		Selections = GetSelections();
		// Saved so the anchor goes back here after each session.
		coordOriginalPos = coord.transform.position;
		// The volume is looked up by naming convention: a child "Volumes/<coord name>Vol" of the
		// current room. FindChild returns null when it is absent, and VolumeRef is then left null.
		Transform volumeTransform = GH.CurrentRoom.transform.FindChild("Volumes/" + coord.name + "Vol");
		VolumeRef = (volumeTransform != null) ? volumeTransform.gameObject : null;
		if (VolumeRef != null)
		{
			// Lets the volume call back into this menu.
			VolumeRef.GetComponent<BaseVolume>().InteractionMenuRef = this;
			VolumeCodeRef = VolumeRef.GetComponent<BaseVolume>();
		}
		if (!Selections.canTakeInteraction)
		{
			Deactivate(true);
		}
	}

	/// <summary>
	/// Keeps the menu on the anchor every frame; when the anchor is gone, the menu stays where it
	/// last was.
	/// </summary>
	private void Update()
	{
		if (coord != null)
		{
			base.transform.position = coord.transform.position;
		}
	}

	/// <summary>
	/// Re-reads the selection set and only ever activates, so a menu that can no longer take
	/// interaction keeps its current state until Deactivate is called.
	/// </summary>
	public void UpdateSelections()
	{
		Selections = GetSelections();
		if (Selections.canTakeInteraction)
		{
			Activate();
		}
	}

	public void Deactivate(bool instantly)
	{
		isMenuActive = false;
		markerCodeRef.HideMarker(instantly);
	}

	/// <summary>
	/// The null check covers calls that arrive before Start has fetched the marker component.
	/// </summary>
	public void Activate()
	{
		isMenuActive = true;
		if (Selections.canTakeInteraction && markerCodeRef != null)
		{
			markerCodeRef.ShowMarker();
		}
	}

	/// <summary>
	/// Starts a session. The work runs in a coroutine because it waits for the end of the frame
	/// before checking the created items.
	/// </summary>
	public void EnteredMenu()
	{
		isInMenu = true;
		StartCoroutine("EnteredMenuSeq");
	}

	protected IEnumerator EnteredMenuSeq()
	{
		bool foundItems = true;
		if (playerRef == null)
		{
			playerRef = GH.CurrentRoomScript.player;
		}
		// The offset between the player and the anchor is projected into viewport space, where 0
		// to 1 spans the view.
		Vector2 PlayerViewPortPos = GH.CameraRef.cameraComponentRef.WorldToViewportPoint(playerRef.transform.position - coord.transform.position);
		RectTransform CanvasRect = GH.WrapperRef.GameHUDCanvas.GetComponent<RectTransform>();
		// Example: for an 800 by 600 canvas and a viewport point of (0.75, 0.25), the result is
		// (0.75*800 - 400, 0.25*600 - 300) = (200, -150). The viewport centre (0.5, 0.5) maps to
		// (0, 0).
		PlayerScreenPos = new Vector2(PlayerViewPortPos.x * CanvasRect.sizeDelta.x - CanvasRect.sizeDelta.x * 0.5f, PlayerViewPortPos.y * CanvasRect.sizeDelta.y - CanvasRect.sizeDelta.y * 0.5f);
		// Passes this menu to the HUD. FadeOutMenu calls ActivateInteractionMenues when a session
		// ends without a choice.
		GH.WrapperRef.GameHUDScript.DeactivateInteractionMenues(false, this);
		CreateMenuItems();
		yield return new WaitForEndOfFrame();
		// When slot 0 is null, either because nothing was built or because the first entry is
		// BLANK, the items are gathered from tagged children instead.
		if (arrayOfMenuItems == null)
		{
			foundItems = FindMenuItems();
		}
		else if (arrayOfMenuItems[0] == null)
		{
			foundItems = FindMenuItems();
		}
		if (foundItems)
		{
			AnimateFadeIn();
			// Every session starts on the first entry.
			currentSelection = 0;
			SetSelection(currentSelection);
			markerCodeRef.MoveToSelection(currentSelection);
			// The clock and the mental fortitude display are shown only while no ending is in
			// progress; AnimateFadeOut removes the display and resumes the clock.
			if (GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.NONE)
			{
				GH.WrapperRef.GameHUDScript.ShowTimeOnHUD(0f, false, null);
				GH.WrapperRef.GameHUDScript.ShowMentalFortitudeUI(playerRef, true, 0f);
			}
		}
		else
		{
			Debug.LogWarning("FAILED AT CREATING AND FINDING MENU ITEMS! EXITING...");
			// Leaves through the normal back path, which returns control to the volume or the
			// player.
			BackPressed();
		}
		yield return null;
	}

	/// <summary>
	/// Puts non-interactable items into their Disabled text state, stopping at the first BLANK
	/// entry, then starts the staggered fade-in. When no items can be found, it exits through the
	/// volume without any fade-out.
	/// </summary>
	public void AnimateFadeIn()
	{
		bool foundItems = false;
		if (arrayOfMenuItems == null)
		{
			foundItems = FindMenuItems();
		}
		if (foundItems || arrayOfMenuItems != null)
		{
			for (int i = 0; i < arrayOfMenuItems.Length; i++)
			{
				if (Selections.MenuItems[i].type == myNamespace.InteractionType.BLANK)
				{
					break;
				}
				if (!Selections.MenuItems[i].canInteract)
				{
					arrayOfMenuItems[i].GetComponent<InteractionItem>().TextAnim.SetTrigger("Disabled");
				}
			}
			StartCoroutine("FadeInMenu");
		}
		else
		{
			Debug.Log("WE TRIED TO FADE IN THE MENU, BUT DID NOT FIND THE MENU ITEMS, EXITING...");
			if (VolumeCodeRef != null)
			{
				VolumeCodeRef.ExitedMenu();
			}
		}
	}

	/// <summary>
	/// The loop stops at the first BLANK entry. Example: three visible items at 0.1 s spacing start
	/// fading at 0, 0.1 and 0.2 s.
	/// </summary>
	protected IEnumerator FadeInMenu()
	{
		if (arrayOfMenuItems != null)
		{
			for (int i = 0; i < arrayOfMenuItems.Length && Selections.MenuItems[i].type != myNamespace.InteractionType.BLANK; i++)
			{
				arrayOfMenuItems[i].GetComponent<InteractionItem>().RootAnim.SetTrigger("FadeIn");
				yield return new WaitForSeconds(timeBetweenItemFade);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Ends the session at once for state purposes (isInMenu cleared, clock and HUD restored,
	/// anchor reset), while the visual fade runs in the coroutine. madeSelection keeps the chosen
	/// item on screen longer.
	/// </summary>
	public void AnimateFadeOut(bool madeSelection)
	{
		isInMenu = false;
		GH.WrapperRef.GameHUDScript.ResumeCountingClock();
		GH.WrapperRef.GameHUDScript.RemoveMentalFortitudeUI();
		coord.transform.position = coordOriginalPos;
		isFadingOut = true;
		StartCoroutine("FadeOutMenu", madeSelection);
	}

	protected IEnumerator FadeOutMenu(bool madeSelection)
	{
		bool foundItems = false;
		if (arrayOfMenuItems == null)
		{
			foundItems = FindMenuItems();
		}
		if (foundItems || arrayOfMenuItems != null)
		{
			for (int i = 0; i < arrayOfMenuItems.Length; i++)
			{
				// With a selection, the chosen item is skipped here so it stays visible while the
				// others fade. Null slots from BLANK entries are skipped without any wait.
				if ((!madeSelection || i != currentSelection) && arrayOfMenuItems[i] != null)
				{
					arrayOfMenuItems[i].GetComponent<InteractionItem>().RootAnim.SetTrigger("FadeOut");
					yield return new WaitForSeconds(timeBetweenItemFade);
				}
			}
			if (madeSelection)
			{
				// The chosen item starts fading 0.4 s after the last of the others.
				yield return new WaitForSeconds(0.4f);
				arrayOfMenuItems[currentSelection].GetComponent<InteractionItem>().RootAnim.SetTrigger("FadeOut");
			}
			else
			{
				// Without a choice, the other interaction menus come back at once.
				GH.WrapperRef.GameHUDScript.ActivateInteractionMenues();
			}
			// Waits one full fade-out clip so the last item finishes animating before the items
			// are destroyed.
			AnimationClip fadeOutClip = Resources.Load("UI/UI_Objects/IngameUI/Animations/InteractionItem/FadeOut") as AnimationClip;
			yield return new WaitForSeconds(fadeOutClip.length);
		}
		// The reset and the destruction happen even when no items were found, leaving the menu
		// ready for the next EnteredMenu.
		currentSelection = 0;
		RemoveMenuItems();
		isFadingOut = false;
		yield return null;
	}

	/// <summary>
	/// Highlights entry n only if it is interactable; a non-interactable entry keeps its Disabled
	/// look even though the marker still moves to it. A null slot triggers one new gathering of
	/// tagged children, and if the slot is still empty the menu closes.
	/// </summary>
	public void SetSelection(int n)
	{
		if (Selections.MenuItems[n].canInteract)
		{
			if (arrayOfMenuItems[n] != null)
			{
				arrayOfMenuItems[n].GetComponent<InteractionItem>().TextAnim.SetTrigger("Highlighted");
				return;
			}
			Debug.Log("arrayOfMenuItems element " + n + " returned null! Finding items...");
			FindMenuItems();
			if (arrayOfMenuItems[n] != null)
			{
				arrayOfMenuItems[n].GetComponent<InteractionItem>().TextAnim.SetTrigger("Highlighted");
			}
			else
			{
				Debug.Log("arrayOfMenuItems element " + n + " returned null even after finding items! Running AnimateFadeOut() to exit the menu.");
				AnimateFadeOut(false);
			}
		}
	}

	/// <summary>
	/// Rebuilds arrayOfMenuItems from this menu's children tagged IntMenuItem, in hierarchy order,
	/// and replaces any array already built. Capacity is numOfMaxSelections: extra tagged children
	/// are ignored, and missing ones leave trailing null slots. Example: a capacity of 4 with three
	/// tagged items fills slots 0 to 2 and leaves slot 3 null.
	/// </summary>
	public bool FindMenuItems()
	{
		arrayOfMenuItems = new GameObject[GH.InteractionChoiceRef.numOfMaxSelections];
		int count = 0;
		Transform[] children = GetComponentsInChildren<Transform>();
		for (int i = 0; i < children.Length; i++)
		{
			if (children[i].CompareTag("IntMenuItem"))
			{
				if (count < arrayOfMenuItems.Length)
				{
					arrayOfMenuItems[count] = children[i].gameObject;
					count++;
					Debug.Log("Saved " + children[i].name + " selection in array.");
				}
			}
			else
			{
				Debug.Log("Did not add " + children[i].name);
			}
		}
		if (arrayOfMenuItems != null)
		{
			if (arrayOfMenuItems.Length > 0)
			{
				return true;
			}
			arrayOfMenuItems = null;
			return false;
		}
		return false;
	}

	/// <summary>
	/// Returns entry n's text to Normal before the highlight moves; non-interactable entries are
	/// left alone so they keep their Disabled look. A NullReferenceException from a missing item
	/// triggers one new gathering of items, and the menu closes if that gathering finds nothing.
	/// </summary>
	public void RemoveSelection(int n)
	{
		if (!Selections.MenuItems[n].canInteract)
		{
			return;
		}
		try
		{
			arrayOfMenuItems[n].GetComponent<InteractionItem>().TextAnim.SetTrigger("Normal");
		}
		catch (System.NullReferenceException ex)
		{
			Debug.Log("Caught a NullRefExc! Error below:");
			Debug.Log(ex.Message);
			Debug.Log("Running FindMenuItems() to try and fix the problem...");
			bool foundItems = FindMenuItems();
			if (foundItems)
			{
				arrayOfMenuItems[n].GetComponent<InteractionItem>().TextAnim.SetTrigger("Normal");
			}
			else
			{
				Debug.Log("Problem was not fixed! Exiting menu...");
				AnimateFadeOut(false);
			}
		}
	}

	/// <summary>
	/// Example: for entries [A, B, BACK, BLANK], index 2 steps to 3, which is BLANK, so the
	/// highlight wraps to 0. With no BLANK entry, it wraps after the last index.
	/// </summary>
	public void PressedDown()
	{
		RemoveSelection(currentSelection);
		currentSelection++;
		if (currentSelection > Selections.MenuItems.Length - 1 || Selections.MenuItems[currentSelection].type == myNamespace.InteractionType.BLANK)
		{
			currentSelection = 0;
		}
		SetSelection(currentSelection);
		markerCodeRef.MoveToSelection(currentSelection);
	}

	/// <summary>
	/// From index 0 the selection scans backward from the end for the last non-BLANK entry, which
	/// is index 2 for [A, B, BACK, BLANK].
	/// </summary>
	public void PressedUp()
	{
		RemoveSelection(currentSelection);
		currentSelection--;
		if (currentSelection < 0)
		{
			for (int i = Selections.MenuItems.Length - 1; i >= 0; i--)
			{
				if (Selections.MenuItems[i].type != myNamespace.InteractionType.BLANK)
				{
					currentSelection = i;
					break;
				}
			}
		}
		SetSelection(currentSelection);
		markerCodeRef.MoveToSelection(currentSelection);
	}

	/// <summary>
	/// BACK is handled before the canInteract check, so it works even when that entry is marked
	/// non-interactable.
	/// </summary>
	public void SelectedCurrent()
	{
		if (Selections.MenuItems[currentSelection].type == myNamespace.InteractionType.BACK)
		{
			BackPressed();
		}
		else if (Selections.MenuItems[currentSelection].canInteract)
		{
			Debug.Log("Selected " + Selections.MenuItems[currentSelection].type);
			// The volume receives the choice before the fade-out starts, and the chosen item stays
			// on screen longest.
			VolumeCodeRef.ChoiceSelection(Selections.MenuItems[currentSelection].type);
			AnimateFadeOut(true);
			markerCodeRef.MoveToIdle();
		}
		else
		{
			Debug.Log("UNABLE TO MAKE SELECTION");
		}
	}

	/// <summary>
	/// Sends the marker home, hands control back, then fades out without a choice, which also
	/// brings the other menus back.
	/// </summary>
	public void BackPressed()
	{
		markerCodeRef.MoveToIdle();
		if (VolumeCodeRef != null)
		{
			VolumeCodeRef.ExitedMenu();
		}
		else
		{
			// Without a volume, input is returned here by resetting the interaction and movement
			// flags on the object tagged Player.
			PlayerInput playerInput = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInput>();
			if (playerInput != null)
			{
				playerInput.isInteracting = false;
				playerInput.canMove = true;
				playerInput.canGiveMovementInput = true;
				playerInput.isInInteractionMenu = false;
				playerInput.interactionVolume = null;
			}
			else
			{
				Debug.LogError("Could not return input to player!");
			}
		}
		AnimateFadeOut(false);
	}

	/// <summary>
	/// Builds items only when none exist, so repeated calls within a session do nothing.
	/// Selections.MenuItems must hold at least numOfMaxSelections entries. Each slot is placed at
	/// -i times spaceBetweenItems whether or not earlier slots were BLANK, so a BLANK entry leaves
	/// a null slot and a gap.
	/// </summary>
	public void CreateMenuItems()
	{
		if (arrayOfMenuItems == null)
		{
			arrayOfMenuItems = new GameObject[GH.InteractionChoiceRef.numOfMaxSelections];
			for (int i = 0; i < GH.InteractionChoiceRef.numOfMaxSelections; i++)
			{
				arrayOfMenuItems[i] = CreateMenuItem(Selections.MenuItems[i].type, -i * spaceBetweenItems, Selections.MenuItems[i].canInteract);
			}
		}
	}

	/// <summary>
	/// Destroys every slot up to numOfMaxSelections and then drops the array, so the next session
	/// builds fresh items.
	/// </summary>
	public void RemoveMenuItems()
	{
		if (arrayOfMenuItems != null)
		{
			for (int i = 0; i < GH.InteractionChoiceRef.numOfMaxSelections; i++)
			{
				Object.Destroy(arrayOfMenuItems[i]);
				arrayOfMenuItems[i] = null;
			}
			arrayOfMenuItems = null;
		}
		else
		{
			Debug.Log("Could not remove menu items, arrayOfMenuItems was null!");
		}
	}

	/// <summary>
	/// Returns null for BLANK and otherwise a new item under this menu. Example: with
	/// PlayerScreenPos (200, -150), the third slot (yPos -52) is anchored at (55 + 200, -52 - 10 -
	/// 150) = (255, -212).
	/// </summary>
	public GameObject CreateMenuItem(myNamespace.InteractionType type, float yPos, bool canSelect)
	{
		if (type != myNamespace.InteractionType.BLANK)
		{
			GameObject menuItem = Object.Instantiate(Resources.Load(pathToMenuItem) as GameObject);
			Text text = menuItem.transform.FindChild("InteractionItem/BG/Text").GetComponent<Text>();
			menuItem.transform.SetParent(base.transform);
			// SetParent keeps the world transform by default, so the scale is set back to 1 after
			// parenting.
			menuItem.transform.localScale = new Vector3(1f, 1f, 1f);
			menuItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(offSetX + PlayerScreenPos.x, yPos + offSetY + PlayerScreenPos.y);
			// The Text component is passed along because the reality wording can also recolor it.
			text.text = GetItemText(type, ref text);
			return menuItem;
		}
		return null;
	}

	/// <summary>
	/// The reality theme uses weekday-dependent wording; every other theme uses the plain labels.
	/// </summary>
	private string GetItemText(myNamespace.InteractionType type, ref Text textRef)
	{
		bool isReality = GH.ThemeHandlerRef.CurrentTheme == myNamespace.Theme.REALITY;
		string result = string.Empty;
		if (!isReality)
		{
			result = SetNormalItemText(type);
		}
		else
		{
			result = SetRealityItemText(type, ref textRef);
		}
		return result;
	}

	/// <summary>
	/// Each type is tested in turn, and a type with no case here, such as B_BE_BATHTUB or
	/// B_BE_BASIN, gets an empty label. For chat, quick shower, washing dishes and calling, the
	/// label gets the handler's prerequisite text and that action's requirement after a comma, but
	/// only when both mental fortitude switches are on.
	/// </summary>
	public string SetNormalItemText(myNamespace.InteractionType type)
	{
		string result = string.Empty;
		if (type == myNamespace.InteractionType.COMPUTER_PLAY_GAMES)
		{
			result = "Play Games";
		}
		if (type == myNamespace.InteractionType.COMPUTER_CHAT)
		{
			if (GH.GetMFUIEnabled() && GH.GetMFGameplayEnabled())
			{
				result = "Chat," + GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.chatReq;
			}
			else
			{
				result = "Chat";
			}
		}
		if (type == myNamespace.InteractionType.SOFA_NAP)
		{
			result = "Nap";
		}
		if (type == myNamespace.InteractionType.SOFA_WATCH_TV)
		{
			result = "Watch TV";
		}
		if (type == myNamespace.InteractionType.BED_NAP)
		{
			result = "Nap";
		}
		if (type == myNamespace.InteractionType.BED_SLEEP)
		{
			result = "Sleep";
		}
		if (type == myNamespace.InteractionType.BED_RECOVER)
		{
			result = "Recover";
		}
		if (type == myNamespace.InteractionType.TOILET_USE)
		{
			result = "Use";
		}
		if (type == myNamespace.InteractionType.B_SINK_WASH_HANDS)
		{
			result = "Wash Hands";
		}
		if (type == myNamespace.InteractionType.B_SINK_BRUSH_TEETH)
		{
			result = "Brush Teeth";
		}
		if (type == myNamespace.InteractionType.B_SINK_TAKE_PROZAC)
		{
			result = "Take Prozac";
		}
		if (type == myNamespace.InteractionType.BATHTUB_QUICK_SHOWER)
		{
			if (GH.GetMFUIEnabled() && GH.GetMFGameplayEnabled())
			{
				result = "Quick Shower," + GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.quickShowerReq;
			}
			else
			{
				result = "Quick Shower";
			}
		}
		if (type == myNamespace.InteractionType.BATHTUB_LONG_SHOWER)
		{
			result = "Shower";
		}
		if (type == myNamespace.InteractionType.K_SINK_WASH_DISHES)
		{
			if (GH.GetMFUIEnabled() && GH.GetMFGameplayEnabled())
			{
				result = "Wash Dishes," + GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.washDishesReq;
			}
			else
			{
				result = "Wash Dishes";
			}
		}
		if (type == myNamespace.InteractionType.WINDOW_LOOK)
		{
			result = "Look";
		}
		if (type == myNamespace.InteractionType.WINDOW_CALL_DAD)
		{
			if (GH.GetMFUIEnabled() && GH.GetMFGameplayEnabled())
			{
				result = "Call Dad," + GH.MentalFortitudeHandlerRef.preReqText + GH.MentalFortitudeHandlerRef.callDadReq;
			}
			else
			{
				result = "Call Dad";
			}
		}
		if (type == myNamespace.InteractionType.COUNTER_CLEAN)
		{
			result = "Clean";
		}
		if (type == myNamespace.InteractionType.COUNTER_PREPARE_HALF_SANDWICH)
		{
			result = "Half Sandwich";
		}
		if (type == myNamespace.InteractionType.COUNTER_PREPARE_SANDWICH)
		{
			result = "Sandwich";
		}
		if (type == myNamespace.InteractionType.COUNTER_PREPARE_MEAL)
		{
			result = "Meal";
		}
		if (type == myNamespace.InteractionType.FLOOR_CLEAN)
		{
			result = "Clean";
		}
		if (type == myNamespace.InteractionType.TABLE_EAT)
		{
			result = "Eat";
		}
		if (type == myNamespace.InteractionType.TABLE_CLEAN)
		{
			result = "Clean";
		}
		if (type == myNamespace.InteractionType.BACK)
		{
			result = "Back";
		}
		if (type == myNamespace.InteractionType.DISHES_FULL)
		{
			result = "No clean plates";
		}
		if (type == myNamespace.InteractionType.FOOD_ON_TABLE)
		{
			result = "Food is on table";
		}
		if (type == myNamespace.InteractionType.CONTINUE)
		{
			result = "Continue";
		}
		if (type == myNamespace.InteractionType.OPEN_DOOR)
		{
			result = "Open";
		}
		if (type == myNamespace.InteractionType.GO_TO_WORK)
		{
			result = "Go to work";
		}
		if (type == myNamespace.InteractionType.OPEN_LETTER)
		{
			result = "Open Letter";
		}
		if (type == myNamespace.InteractionType.KILL_SPIDER)
		{
			result = "Kill Spider";
		}
		return result;
	}

	/// <summary>
	/// Picks wording from one of three weekday groups, and any other weekday value gives an empty
	/// label. Some entries also turn the text red; the color is set on the Text itself, so it lasts
	/// as long as that item.
	/// </summary>
	public string SetRealityItemText(myNamespace.InteractionType type, ref Text textRef)
	{
		string result = string.Empty;
		myNamespace.WeekDay currentWeekday = GH.currentWeekday;
		// MONDAY shares the SUNDAY wording.
		if (currentWeekday == myNamespace.WeekDay.SUNDAY || currentWeekday == myNamespace.WeekDay.MONDAY)
		{
			if (type == myNamespace.InteractionType.COMPUTER_PLAY_GAMES)
			{
				result = "Play";
			}
			if (type == myNamespace.InteractionType.COMPUTER_CHAT)
			{
				result = "Chat";
			}
			if (type == myNamespace.InteractionType.SOFA_NAP)
			{
				result = "Nap";
			}
			if (type == myNamespace.InteractionType.SOFA_WATCH_TV)
			{
				result = "TV Series";
			}
			if (type == myNamespace.InteractionType.BED_NAP)
			{
				result = "Nap";
			}
			if (type == myNamespace.InteractionType.BED_SLEEP)
			{
				result = "Slow Breaths";
			}
			if (type == myNamespace.InteractionType.BED_RECOVER)
			{
				result = "Hopeless";
			}
			if (type == myNamespace.InteractionType.TOILET_USE)
			{
				result = "Use";
			}
			if (type == myNamespace.InteractionType.B_SINK_WASH_HANDS)
			{
				result = "Won't Come Off";
			}
			if (type == myNamespace.InteractionType.B_SINK_BRUSH_TEETH)
			{
				result = "Brush Teeth..?";
			}
			if (type == myNamespace.InteractionType.B_SINK_TAKE_PROZAC)
			{
				result = "Give Me More";
			}
			if (type == myNamespace.InteractionType.BATHTUB_QUICK_SHOWER)
			{
				result = "Not enough";
			}
			if (type == myNamespace.InteractionType.BATHTUB_LONG_SHOWER)
			{
				result = "Comfort";
			}
			if (type == myNamespace.InteractionType.K_SINK_WASH_DISHES)
			{
				result = "What's the point?";
			}
			if (type == myNamespace.InteractionType.WINDOW_LOOK)
			{
				result = "Look";
			}
			if (type == myNamespace.InteractionType.WINDOW_CALL_DAD)
			{
				result = "Reach out";
			}
			if (type == myNamespace.InteractionType.COUNTER_CLEAN)
			{
				result = "Disgusting";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_HALF_SANDWICH)
			{
				result = "Half";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_SANDWICH)
			{
				result = "Sandwich";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_MEAL)
			{
				result = "Food";
			}
			if (type == myNamespace.InteractionType.FLOOR_CLEAN)
			{
				result = "Disgusting";
			}
			if (type == myNamespace.InteractionType.TABLE_EAT)
			{
				result = "Eat";
			}
			if (type == myNamespace.InteractionType.TABLE_CLEAN)
			{
				result = "Disgusting";
			}
			if (type == myNamespace.InteractionType.BACK)
			{
				result = "...";
			}
			if (type == myNamespace.InteractionType.DISHES_FULL)
			{
				result = "No clean plates";
			}
			if (type == myNamespace.InteractionType.FOOD_ON_TABLE)
			{
				result = "Food is on table";
			}
			if (type == myNamespace.InteractionType.CONTINUE)
			{
				result = "Force";
			}
			if (type == myNamespace.InteractionType.OPEN_DOOR)
			{
				result = "Turn Handle";
			}
			if (type == myNamespace.InteractionType.GO_TO_WORK)
			{
				result = "Try again";
			}
			if (type == myNamespace.InteractionType.OPEN_LETTER)
			{
				result = "Open Letter";
			}
			if (type == myNamespace.InteractionType.KILL_SPIDER)
			{
				result = "It's staring at me";
			}
			if (type == myNamespace.InteractionType.B_BE_BATHTUB)
			{
				result = "Crash";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.B_BE_BASIN)
			{
				result = "Numb";
				textRef.color = Color.red;
			}
		}
		else if (currentWeekday == myNamespace.WeekDay.TUESDAY || currentWeekday == myNamespace.WeekDay.WEDNESDAY)
		{
			if (type == myNamespace.InteractionType.COMPUTER_PLAY_GAMES)
			{
				result = "Mindless";
			}
			if (type == myNamespace.InteractionType.COMPUTER_CHAT)
			{
				result = "Waste";
			}
			if (type == myNamespace.InteractionType.SOFA_NAP)
			{
				result = "Slumber";
			}
			if (type == myNamespace.InteractionType.SOFA_WATCH_TV)
			{
				result = "Forget";
			}
			if (type == myNamespace.InteractionType.BED_NAP)
			{
				result = "Nap";
			}
			if (type == myNamespace.InteractionType.BED_SLEEP)
			{
				result = "Warmth";
			}
			if (type == myNamespace.InteractionType.BED_RECOVER)
			{
				result = "Hopeless";
			}
			if (type == myNamespace.InteractionType.TOILET_USE)
			{
				result = "Use";
			}
			if (type == myNamespace.InteractionType.B_SINK_WASH_HANDS)
			{
				result = "Won't Come Off";
			}
			if (type == myNamespace.InteractionType.B_SINK_BRUSH_TEETH)
			{
				result = "Soothe";
			}
			if (type == myNamespace.InteractionType.B_SINK_TAKE_PROZAC)
			{
				result = "Give Me More";
			}
			if (type == myNamespace.InteractionType.BATHTUB_QUICK_SHOWER)
			{
				result = "Not enough";
			}
			if (type == myNamespace.InteractionType.BATHTUB_LONG_SHOWER)
			{
				// Within this group the long shower differs by day: Tuesday uses a plain label,
				// and Wednesday uses a red one.
				if (currentWeekday == myNamespace.WeekDay.TUESDAY)
				{
					result = "Comfort";
				}
				else
				{
					result = "Crash";
					textRef.color = Color.red;
				}
			}
			if (type == myNamespace.InteractionType.K_SINK_WASH_DISHES)
			{
				result = "What's the point?";
			}
			if (type == myNamespace.InteractionType.WINDOW_LOOK)
			{
				result = "Gaze";
			}
			if (type == myNamespace.InteractionType.WINDOW_CALL_DAD)
			{
				result = "Reach out";
			}
			if (type == myNamespace.InteractionType.COUNTER_CLEAN)
			{
				result = "Draining";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_HALF_SANDWICH)
			{
				result = "Food";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_SANDWICH)
			{
				result = "Food";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_MEAL)
			{
				result = "Food";
			}
			if (type == myNamespace.InteractionType.FLOOR_CLEAN)
			{
				result = "Draining";
			}
			if (type == myNamespace.InteractionType.TABLE_EAT)
			{
				result = "Nauseous";
			}
			if (type == myNamespace.InteractionType.TABLE_CLEAN)
			{
				result = "Draining";
			}
			if (type == myNamespace.InteractionType.BACK)
			{
				result = "...";
			}
			if (type == myNamespace.InteractionType.DISHES_FULL)
			{
				result = "No clean plates";
			}
			if (type == myNamespace.InteractionType.FOOD_ON_TABLE)
			{
				result = "Food is on table";
			}
			if (type == myNamespace.InteractionType.CONTINUE)
			{
				result = "Force";
			}
			if (type == myNamespace.InteractionType.OPEN_DOOR)
			{
				result = "Turn Handle";
			}
			if (type == myNamespace.InteractionType.GO_TO_WORK)
			{
				// Going to work also has its own wording for each day of this group.
				if (currentWeekday == myNamespace.WeekDay.TUESDAY)
				{
					result = "Force";
				}
				else
				{
					result = "Struggle";
				}
			}
			if (type == myNamespace.InteractionType.OPEN_LETTER)
			{
				result = "Open Letter";
			}
			if (type == myNamespace.InteractionType.KILL_SPIDER)
			{
				result = "It's staring at me";
			}
			if (type == myNamespace.InteractionType.B_BE_BATHTUB)
			{
				result = "Crash";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.B_BE_BASIN)
			{
				result = "Numb";
				textRef.color = Color.red;
			}
		}
		else if (currentWeekday == myNamespace.WeekDay.THURSDAY || currentWeekday == myNamespace.WeekDay.FRIDAY || currentWeekday == myNamespace.WeekDay.SATURDAY)
		{
			// This group turns more items red than the earlier two, including eating, looking out
			// and, on Friday and Saturday, going to work.
			if (type == myNamespace.InteractionType.COMPUTER_PLAY_GAMES)
			{
				result = "Disconnect";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.COMPUTER_CHAT)
			{
				result = "Silence";
			}
			if (type == myNamespace.InteractionType.SOFA_NAP)
			{
				result = "Fade";
			}
			if (type == myNamespace.InteractionType.SOFA_WATCH_TV)
			{
				result = "Decay";
			}
			if (type == myNamespace.InteractionType.BED_NAP)
			{
				result = "Nap";
			}
			if (type == myNamespace.InteractionType.BED_SLEEP)
			{
				result = "Safety";
			}
			if (type == myNamespace.InteractionType.BED_RECOVER)
			{
				result = "Hopeless";
			}
			if (type == myNamespace.InteractionType.TOILET_USE)
			{
				result = "Use";
			}
			if (type == myNamespace.InteractionType.B_SINK_WASH_HANDS)
			{
				result = "Won't Come Off";
			}
			if (type == myNamespace.InteractionType.B_SINK_BRUSH_TEETH)
			{
				result = "Dull";
			}
			if (type == myNamespace.InteractionType.B_SINK_TAKE_PROZAC)
			{
				result = "Give Me More";
			}
			if (type == myNamespace.InteractionType.BATHTUB_QUICK_SHOWER)
			{
				result = "Not enough";
			}
			if (type == myNamespace.InteractionType.BATHTUB_LONG_SHOWER)
			{
				result = "Embrace";
			}
			if (type == myNamespace.InteractionType.K_SINK_WASH_DISHES)
			{
				result = "What's the point?";
			}
			if (type == myNamespace.InteractionType.WINDOW_LOOK)
			{
				result = "Feeling better?";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.WINDOW_CALL_DAD)
			{
				result = "Reach out";
			}
			if (type == myNamespace.InteractionType.COUNTER_CLEAN)
			{
				result = "Please no...";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_HALF_SANDWICH)
			{
				result = "Repulsive";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_SANDWICH)
			{
				result = "Disgusting";
			}
			if (type == myNamespace.InteractionType.COUNTER_PREPARE_MEAL)
			{
				result = "Revolting";
			}
			if (type == myNamespace.InteractionType.FLOOR_CLEAN)
			{
				result = "Please no...";
			}
			if (type == myNamespace.InteractionType.TABLE_EAT)
			{
				result = "Force it Down";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.TABLE_CLEAN)
			{
				result = "Please no...";
			}
			if (type == myNamespace.InteractionType.BACK)
			{
				result = "...";
			}
			if (type == myNamespace.InteractionType.DISHES_FULL)
			{
				result = "No clean plates";
			}
			if (type == myNamespace.InteractionType.FOOD_ON_TABLE)
			{
				result = "Food is on table";
			}
			if (type == myNamespace.InteractionType.CONTINUE)
			{
				result = "Force";
			}
			if (type == myNamespace.InteractionType.OPEN_DOOR)
			{
				result = "Turn Handle";
			}
			if (type == myNamespace.InteractionType.GO_TO_WORK)
			{
				if (currentWeekday == myNamespace.WeekDay.THURSDAY)
				{
					result = "Fright";
				}
				else
				{
					result = "Pure Dread";
					textRef.color = Color.red;
				}
			}
			if (type == myNamespace.InteractionType.OPEN_LETTER)
			{
				result = "Open Letter";
			}
			if (type == myNamespace.InteractionType.KILL_SPIDER)
			{
				result = "It's staring at me";
			}
			if (type == myNamespace.InteractionType.B_BE_BATHTUB)
			{
				result = "Finality";
				textRef.color = Color.red;
			}
			if (type == myNamespace.InteractionType.B_BE_BASIN)
			{
				result = "Overdose";
				textRef.color = Color.red;
			}
		}
		return result;
	}

	/// <summary>
	/// Maps the anchor's name to a selection set on the interaction choice object, and the anchor
	/// named Shower maps to the bathtub set. An unknown name is logged and returns the type's
	/// default value, so each new anchor needs its own case here.
	/// </summary>
	public myNamespace.IntMenuSelections GetSelections()
	{
		switch (coord.name)
		{
		case "Computer":
			return GH.InteractionChoiceRef.ComputerSelection;
		case "Bed":
			return GH.InteractionChoiceRef.BedSelection;
		case "Sofa":
			return GH.InteractionChoiceRef.SofaSelection;
		case "Toilet":
			return GH.InteractionChoiceRef.ToiletSelection;
		case "Basin":
			return GH.InteractionChoiceRef.BasinSelection;
		case "Shower":
			return GH.InteractionChoiceRef.BathtubSelection;
		case "KSink":
			return GH.InteractionChoiceRef.KSinkSelection;
		case "Floor":
			return GH.InteractionChoiceRef.FloorSelection;
		case "Counter":
			return GH.InteractionChoiceRef.CounterSelection;
		case "Table":
			return GH.InteractionChoiceRef.TableSelection;
		case "Window":
			return GH.InteractionChoiceRef.WindowSelection;
		case "Spider":
			return GH.InteractionChoiceRef.SpiderSelection;
		case "FrontDoor":
			return GH.InteractionChoiceRef.FrontDoorSelection;
		case "Letter":
			return GH.InteractionChoiceRef.LetterSelection;
		default:
			Debug.Log("No Selection found in InteractionMenu.cs -> GetSelections() for coord.name: " + coord.name + "\nDo you need to add a new Case?");
			return default(myNamespace.IntMenuSelections);
		}
	}
}
