/*
 * Builds and refreshes the three-slot interaction menus for the objects in the home (computer,
 * bed, sofa, sinks, bathtub, counter, table, window, front door and others) from game state read
 * through GameHandler. Shared IntMenuItem instances carry a type and a canInteract flag. The Check
 * methods set those flags from stats, theme, time of day and one-off flags, and the Update methods
 * place items into menu slots and then derive each menu's canTakeInteraction through
 * CheckMenuInteractable. Start must run ResetInteractionsToDefaults before the other methods are
 * used, because the menus are created there. The ending and deactivation methods then override
 * menu flags directly.
 */
#pragma warning disable 618, 114, 108, 162

using UnityEngine;
using myNamespace;

public class InteractionChoiceHandler : MonoBehaviour {

	/// <summary>
	/// Size passed to every IntMenuSelections constructor; the Update methods write slots 0 to 2,
	/// so each menu needs at least three slots.
	/// </summary>
	public int numOfMaxSelections = 3;
	/// <summary>
	/// Resolved in Start by object name if not set in the Inspector; nearly every method reads
	/// state through it.
	/// </summary>
	public GameHandler GH;

	public IntMenuSelections ComputerSelection;
	public IntMenuSelections BedSelection;
	public IntMenuSelections SofaSelection;
	public IntMenuSelections ToiletSelection;
	public IntMenuSelections BasinSelection;
	public IntMenuSelections BathtubSelection;
	public IntMenuSelections KSinkSelection;
	public IntMenuSelections CounterSelection;
	public IntMenuSelections TableSelection;
	public IntMenuSelections FloorSelection;
	public IntMenuSelections WindowSelection;
	public IntMenuSelections SpiderSelection;
	public IntMenuSelections FrontDoorSelection;
	public IntMenuSelections LetterSelection;

	/// <summary>
	/// The items below are shared: the same instance can appear in more than one menu, so changing
	/// its canInteract affects every menu that lists it.
	/// </summary>
	public IntMenuItem playGames_Item;
	public IntMenuItem chat_Item;

	public IntMenuItem watchTV_Item;
	public IntMenuItem napSofa_Item;

	public IntMenuItem sleep_Item;
	public IntMenuItem recover_Item;
	public IntMenuItem napBed_Item;

	public IntMenuItem goToWork_Item;

	public IntMenuItem openDoor_Item;

	public IntMenuItem openLetter_Item;

	public IntMenuItem useToilet_Item;

	public IntMenuItem washHands_Item;
	public IntMenuItem brushTeeth_Item;
	public IntMenuItem takeProzac_Item;

	public IntMenuItem quickShower_Item;
	public IntMenuItem longShower_Item;
	public IntMenuItem badEndBathtub_Item;
	public IntMenuItem badEndBasin_Item;

	public IntMenuItem prepareHalfSandwich_Item;
	public IntMenuItem prepareSandwich_Item;
	public IntMenuItem prepareMeal_Item;
	public IntMenuItem cleanCounter_Item;
	public IntMenuItem dishesFull_Item;
	public IntMenuItem foodOnTable_Item;

	public IntMenuItem cleanFloor_Item;
	public IntMenuItem doDishes_Item;

	public IntMenuItem eat_Item;
	public IntMenuItem cleanTable_Item;

	public IntMenuItem look_Item;
	public IntMenuItem callDad_Item;
	public IntMenuItem killSpider_Item;

	public IntMenuItem back_Item;
	public IntMenuItem continue_Item;
	public IntMenuItem none_Item;


	/// <summary>
	/// When set, SetPossibleInteractions disables the computer and sofa items, overriding what
	/// CheckSleep and CheckChat set earlier in the same pass.
	/// </summary>
	public bool canOnlySleepInLR;
	/// <summary>
	/// Once-per-game flag; it hides the call option in UpdateWindow and blocks it in CheckWindow
	/// until ResetOncePerGameInteractions clears it.
	/// </summary>
	private bool hasCalledDad;

	/// <summary>
	/// Becomes true only after Start has built the menus, so other code can test it before calling
	/// into this component.
	/// </summary>
	public bool hasRunInit;


	/// <summary>
	/// Per-time-of-day allowances, cleared by the Used methods and restored by
	/// ResetTimeOfDayInteractions.
	/// </summary>
	public bool canDoLongShower = true;
	public bool canDoQuickShower = true;
	public bool canDoLook = true;

	void Awake(){
	}

	// Use this for initialization
	void Start () {

		if(GH == null){
			// The lookup must happen before ResetInteractionsToDefaults, which reads the theme
			// through GH.
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		}

		ResetInteractionsToDefaults();

		hasRunInit = true;
	}

	public void ResetInteractionsToDefaults(){
		
		// Item defaults are set first because each Update call below reads canInteract through
		// CheckMenuInteractable when it derives its menu flag.
		playGames_Item.type = InteractionType.COMPUTER_PLAY_GAMES; playGames_Item.canInteract = true;
		chat_Item.type = InteractionType.COMPUTER_CHAT; chat_Item.canInteract = true;
		
		watchTV_Item.type = InteractionType.SOFA_WATCH_TV; watchTV_Item.canInteract = true;
		napSofa_Item.type = InteractionType.SOFA_NAP; napSofa_Item.canInteract = true;
		
		sleep_Item.type = InteractionType.BED_SLEEP; sleep_Item.canInteract = true;
		recover_Item.type = InteractionType.BED_RECOVER; recover_Item.canInteract = true;
		napBed_Item.type = InteractionType.BED_NAP; napBed_Item.canInteract = true;
		goToWork_Item.type = InteractionType.GO_TO_WORK; goToWork_Item.canInteract = true;

		openDoor_Item.type = InteractionType.OPEN_DOOR; openDoor_Item.canInteract = true;
		openLetter_Item.type = InteractionType.OPEN_LETTER; openLetter_Item.canInteract = true;
		
		useToilet_Item.type = InteractionType.TOILET_USE; useToilet_Item.canInteract = true;
		
		washHands_Item.type = InteractionType.B_SINK_WASH_HANDS; washHands_Item.canInteract = true;
		brushTeeth_Item.type = InteractionType.B_SINK_BRUSH_TEETH; brushTeeth_Item.canInteract = true;
		takeProzac_Item.type = InteractionType.B_SINK_TAKE_PROZAC; takeProzac_Item.canInteract = false;
		
		quickShower_Item.type = InteractionType.BATHTUB_QUICK_SHOWER; quickShower_Item.canInteract = true;
		longShower_Item.type = InteractionType.BATHTUB_LONG_SHOWER; longShower_Item.canInteract = true;

		badEndBathtub_Item.type = InteractionType.B_BE_BATHTUB; badEndBathtub_Item.canInteract = true;
		badEndBasin_Item.type = InteractionType.B_BE_BASIN; badEndBasin_Item.canInteract = true;
		
		prepareHalfSandwich_Item.type = InteractionType.COUNTER_PREPARE_HALF_SANDWICH; prepareHalfSandwich_Item.canInteract = true;
		prepareSandwich_Item.type = InteractionType.COUNTER_PREPARE_SANDWICH; prepareSandwich_Item.canInteract = true;
		prepareMeal_Item.type = InteractionType.COUNTER_PREPARE_MEAL; prepareMeal_Item.canInteract = true;
		cleanCounter_Item.type = InteractionType.COUNTER_CLEAN; cleanCounter_Item.canInteract = true;

		cleanFloor_Item.type = InteractionType.FLOOR_CLEAN; cleanFloor_Item.canInteract = true;

		doDishes_Item.type = InteractionType.K_SINK_WASH_DISHES; 
		// In REALITY the dish-washing item starts disabled; elsewhere it starts enabled and
		// CheckDishes adjusts it later.
		if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY){
			doDishes_Item.canInteract = false; 
		}
		else{
			doDishes_Item.canInteract = true; 
		}


		dishesFull_Item.type = InteractionType.DISHES_FULL; dishesFull_Item.canInteract = false;
		foodOnTable_Item.type = InteractionType.FOOD_ON_TABLE;	foodOnTable_Item.canInteract = false;

		eat_Item.type = InteractionType.TABLE_EAT; eat_Item.canInteract = false;
		cleanTable_Item.type = InteractionType.TABLE_CLEAN; cleanTable_Item.canInteract = true;

		look_Item.type = InteractionType.WINDOW_LOOK; look_Item.canInteract = true;
		callDad_Item.type = InteractionType.WINDOW_CALL_DAD; callDad_Item.canInteract = false;
		killSpider_Item.type = InteractionType.KILL_SPIDER; killSpider_Item.canInteract = false;
		
		back_Item.type = InteractionType.BACK; back_Item.canInteract = true;
		continue_Item.type = InteractionType.CONTINUE; continue_Item.canInteract = true;
		none_Item.type = InteractionType.NONE; none_Item.canInteract = false;
		
		
		// Each menu is built, filled by its Update method, then given an explicit starting
		// canTakeInteraction that overrides the derived value.
		ComputerSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateComputer();
		ComputerSelection.canTakeInteraction = true;
		
		BedSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateBed();
		BedSelection.canTakeInteraction = true;
		
		SofaSelection = new IntMenuSelections(numOfMaxSelections);
		UpdateSofa();
		SofaSelection.canTakeInteraction = true;
		
		ToiletSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateToilet();
		ToiletSelection.canTakeInteraction = false;
		
		BasinSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateBasin();
		BasinSelection.canTakeInteraction = true;
		
		BathtubSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateBathtub();
		BathtubSelection.canTakeInteraction = true;
		
		KSinkSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateKSink();
		KSinkSelection.canTakeInteraction = true;
		
		CounterSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateCounter();
		CounterSelection.canTakeInteraction = true;
		
		WindowSelection = new IntMenuSelections(numOfMaxSelections); 
		// The window uses CheckWindow instead of UpdateWindow so the look and call flags are set
		// before the menu is filled.
		CheckWindow();
		WindowSelection.canTakeInteraction = true;
		
		TableSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateTable();
		TableSelection.canTakeInteraction = false;
		
		FloorSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateFloor();
		FloorSelection.canTakeInteraction = false;
		
		SpiderSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateSpider();
		SpiderSelection.canTakeInteraction = false;
		
		FrontDoorSelection = new IntMenuSelections(numOfMaxSelections);
		UpdateFrontDoor();
		FrontDoorSelection.canTakeInteraction = false;
		
		LetterSelection = new IntMenuSelections(numOfMaxSelections); 
		UpdateLetter();
		LetterSelection.canTakeInteraction = false;




	}
	


	
	public void SetPossibleInteractions(){
		// During forced sleep nothing here runs, so menus keep their previous contents and flags.
		if(!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()){
			
			// Counter and sleep checks run first; the living-room restriction below may then
			// override the sofa nap flag that CheckSleep set.
			UpdateCounter();
			CheckSleep();
			
			switch(GH.StatRef.GetLonelinessRating()){
			case 1:	//perfect
				break;
			case 2: //cheery
				break;
			case 3: //a bit lonely
				break;
			case 4: //lonely
				break;
			case 5: //very lonely
				break;
			default: break;
			}
			
			switch(GH.StatRef.GetDepressionRating()){
			case 1:	//perfect
				break;
			case 2: //nothing wrong
				break;
			case 3: //depressed
				break;
			case 4: //very depressed
				break;
			case 5: //suicidal
				break;
			default: break;
			}
			
			switch(GH.StatRef.GetPhobiaRating()){
			case 1:	//perfect
				break;
			case 2: //feeling ok
				break;
			case 3:	//phobia rising
				break;
			case 4: //agoraphobia
				break;
			case 5: //carkinophobia
				break;
			default: break;
			}

			
			if(canOnlySleepInLR){
				playGames_Item.canInteract 	= false;
				chat_Item.canInteract 			= false;
				watchTV_Item.canInteract 		= false;
				napSofa_Item.canInteract 		= false;
			}
			else{
				playGames_Item.canInteract 	= true;
				// CheckChat sets the chat flag and already rebuilds the computer menu;
				// UpdateComputer below rebuilds it again with the final flags.
				CheckChat();
				watchTV_Item.canInteract 		= true;
				napSofa_Item.canInteract 		= true;
			}
			
			UpdateBathtub();
			UpdateBasin();
			
			UpdateComputer();
			
			UpdateSofa();
			
			
			UpdateWindow();
			
			
		}
		
		
	}

	public void CheckHunger(){
		int H = GH.StatRef.GetHungerValue();
		// Outside REALITY a full dish pile skips this entirely, leaving the dishes-full menu from
		// UpdateCounter in place.
		if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY || !GH.IsDishesMaxed()){

			// Slots are rebuilt only when no food preparation is saved as in progress; otherwise
			// the current items, such as the continue item, are kept and only the menu flag is
			// recomputed.
			if(GH.foodPrepStateSave == GameHandler.foodPrepState.NONE){
				// Thresholds on hunger: 5 gives half sandwich only, 20 gives half sandwich and
				// sandwich, 50 and anything at 85 or above give sandwich and meal.
				if(H < 10){
					//half sandwich
					CounterSelection.MenuItems[0] = prepareHalfSandwich_Item;
					CounterSelection.MenuItems[1] = back_Item;
					CounterSelection.MenuItems[2] = none_Item;
				}
				else if(H < 25){
					//sandwich
					CounterSelection.MenuItems[0] = prepareHalfSandwich_Item;
					CounterSelection.MenuItems[1] = prepareSandwich_Item;
					CounterSelection.MenuItems[2] = back_Item;
				}
				else if(H < 85){
					//meal
					CounterSelection.MenuItems[0] = prepareSandwich_Item;
					CounterSelection.MenuItems[1] = prepareMeal_Item;
					CounterSelection.MenuItems[2] = back_Item;
				}
				else{	//maxed
					CounterSelection.MenuItems[0] = prepareSandwich_Item;
					CounterSelection.MenuItems[1] = prepareMeal_Item;
					CounterSelection.MenuItems[2] = back_Item;
				}
			}

			CheckMenuInteractable(ref CounterSelection);
		}
	}
	
	public void CheckSleep(){
		int S = GH.StatRef.GetSleepyValue();
		// Every branch below 100 enables the same three items; at 100 or above no branch matches
		// and the items keep their previous flags.
		if(S < 25){
			sleep_Item.canInteract 		= true;
			napBed_Item.canInteract 	= true;
			napSofa_Item.canInteract	= true;
		}
		else if(S < 50){
			sleep_Item.canInteract 		= true;
			napBed_Item.canInteract 	= true;
			napSofa_Item.canInteract	= true;
		}
		else if(S < 75){
			sleep_Item.canInteract 		= true;
			napBed_Item.canInteract 	= true;
			napSofa_Item.canInteract	= true;
		}
		else if(S < 100){
			sleep_Item.canInteract 		= true;
			napBed_Item.canInteract 	= true;
			napSofa_Item.canInteract	= true;
		}
		// Both bed and sofa list sleep items, so both menus are rebuilt to refresh their flags.
		UpdateBed();
		UpdateSofa();
	}
    
    public void UpdateComputer() {
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) 
        {
            // In REALITY the chat slot is listed only while chat text trees remain; otherwise back
            // moves up to slot 1.
            if (GH.TextTreeRef.AreThereRMChatTTsLeft()) {
                ComputerSelection.MenuItems[0] = playGames_Item;
                ComputerSelection.MenuItems[1] = chat_Item;
                ComputerSelection.MenuItems[2] = back_Item;
            }
            else {
                ComputerSelection.MenuItems[0] = playGames_Item;
                ComputerSelection.MenuItems[1] = back_Item;
                ComputerSelection.MenuItems[2] = none_Item;
            }
        }
        else 
        {
            ComputerSelection.MenuItems[0] = playGames_Item;
            ComputerSelection.MenuItems[1] = chat_Item;
            ComputerSelection.MenuItems[2] = back_Item;
        }
		// The menu flag is derived before the chair check below, which reads it.
		CheckMenuInteractable(ref ComputerSelection);
		
		//spawn activity stopper
		if(GH.GetCurrentRoomName() == "LivingRoom"){
            LivingRoom LR = GH.CurrentRoomScript as LivingRoom;

            if (LR != null && LR.ComputerVolumeGO != null)
            {
                if (ComputerSelection.canTakeInteraction == false)
                {
                    LR.ComputerVolumeGO.GetComponent<ComputerVolume>().SetChairCollision(true);
                }
                else
                {
                    LR.ComputerVolumeGO.GetComponent<ComputerVolume>().SetChairCollision(false);
                }
            }
        }
    }
	
	public void UpdateSofa(){
		SofaSelection.MenuItems[0] = watchTV_Item;
		SofaSelection.MenuItems[1] = napSofa_Item;
		SofaSelection.MenuItems[2] = back_Item;
		CheckMenuInteractable(ref SofaSelection);
	}
	
	public void UpdateBed(){
		int M = GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat();
		int forcedLimit = GH.MentalFortitudeHandlerRef.forcedSleepLimit;

		// With mental fortitude at or above the forced-sleep limit, or with that gameplay off, the
		// bed offers sleep; below it offers recover. For example, a limit of 20 and a stat of 15
		// gives recover.
		if(M >= forcedLimit || !GH.GetMFGameplayEnabled()){
			BedSelection.MenuItems[0] = sleep_Item;
			BedSelection.MenuItems[1] = back_Item;
			BedSelection.MenuItems[2] = none_Item;
		}
		else if(M < forcedLimit){
			BedSelection.MenuItems[0] = recover_Item;
			BedSelection.MenuItems[1] = back_Item;
			BedSelection.MenuItems[2] = none_Item;
		}
		CheckMenuInteractable(ref BedSelection);
	}
	
	public void UpdateToilet(){
		ToiletSelection.MenuItems[0] = useToilet_Item;
		ToiletSelection.MenuItems[1] = back_Item;
		ToiletSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref ToiletSelection);
	}
	
	public void UpdateBasin(){
		BasinSelection.MenuItems[0] = brushTeeth_Item;
		BasinSelection.MenuItems[1] = back_Item;
		BasinSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref BasinSelection);
	}
	
	public void UpdateBathtub(){
		// In REALITY only the long shower is listed.
		if(GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY){
			BathtubSelection.MenuItems[0] = longShower_Item;
			BathtubSelection.MenuItems[1] = quickShower_Item;
			BathtubSelection.MenuItems[2] = back_Item;
		}
		else{
			BathtubSelection.MenuItems[0] = longShower_Item;
			BathtubSelection.MenuItems[1] = back_Item;
			BathtubSelection.MenuItems[2] = none_Item;
		}

		CheckMenuInteractable(ref BathtubSelection);
	}
	
	public void UpdateKSink(){
		KSinkSelection.MenuItems[0] = doDishes_Item;
		KSinkSelection.MenuItems[1] = back_Item;
		KSinkSelection.MenuItems[2] = none_Item;

		// Outside REALITY the menu flag is recomputed only when the stat meets the requirement or
		// no dirty plates remain; otherwise it keeps whatever CheckDishes set.
		if(GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY){
			if((GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.washDishesReq) || GH.listOfDirtyPlates.Count <= 0){
				CheckMenuInteractable(ref KSinkSelection);
			}
	    }
	    else{
	    	// In REALITY the item is disabled here and the menu flag is left untouched.
	    	doDishes_Item.canInteract = false;
	    }
	}
	
	public void UpdateCounter(){
		// Priority order: a full dish pile (outside REALITY) wins over food already on the table,
		// then old food left to clean, then the hunger based menu. The first two cases set
		// canTakeInteraction directly, because their first item is disabled by default and
		// CheckMenuInteractable would lock the menu.
		if(GH.IsDishesMaxed() && GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY){
			CounterSelection.MenuItems[0] = dishesFull_Item;
			CounterSelection.MenuItems[1] = back_Item;
			CounterSelection.MenuItems[2] = none_Item;
			CounterSelection.canTakeInteraction = true;
		}
		else if(GH.foodOnTable){
			CounterSelection.MenuItems[0] = foodOnTable_Item;
			CounterSelection.MenuItems[1] = back_Item;
			CounterSelection.MenuItems[2] = none_Item;
			CounterSelection.canTakeInteraction = true;
		}
		else if(GH.foodIsOld){
			CheckAndSetCleanCounter();
		}
		else{
			CheckHunger();
		}
		
	}
	
	public void UpdateTable(){
		TableSelection.MenuItems[0] = eat_Item;
		TableSelection.MenuItems[1] = back_Item;
		TableSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref TableSelection);
	}
	
	public void UpdateWindow() {
		if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
		{
            // The call option is hidden in REALITY, after the call has been made, and at night;
            // then back moves to slot 1.
            if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY || hasCalledDad || GH.currentTimeOfDay == GameHandler.timeOfDayEnum.NIGHT)
            {
                WindowSelection.MenuItems[0] = look_Item;
                WindowSelection.MenuItems[1] = back_Item;
                WindowSelection.MenuItems[2] = none_Item;
            }
            else
            {
                WindowSelection.MenuItems[0] = look_Item;
                WindowSelection.MenuItems[1] = callDad_Item;
                WindowSelection.MenuItems[2] = back_Item;
            }
            CheckMenuInteractable(ref WindowSelection);
        }
	}
	
	public void UpdateFloor(){
		FloorSelection.MenuItems[0] = cleanFloor_Item;
		FloorSelection.MenuItems[1] = back_Item;
		FloorSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref FloorSelection);
	}
	
	public void UpdateSpider(){
		SpiderSelection.MenuItems[0] = killSpider_Item;
		SpiderSelection.MenuItems[1] = back_Item;
		SpiderSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref SpiderSelection);
	}
	
	public void UpdateFrontDoor(){
		FrontDoorSelection.MenuItems[0] = goToWork_Item;
		FrontDoorSelection.MenuItems[1] = back_Item;
		FrontDoorSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref FrontDoorSelection);
	}
	
	public void UpdateLetter(){
		LetterSelection.MenuItems[0] = openLetter_Item;
		LetterSelection.MenuItems[1] = back_Item;
		LetterSelection.MenuItems[2] = none_Item;
		CheckMenuInteractable(ref LetterSelection);
	}
	

	
	public void CheckChat(){
		// In REALITY chat availability follows the remaining chat text trees; elsewhere it needs
		// the mental fortitude chat requirement or that gameplay being off.
		if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY){
			if(GH.TextTreeRef.AreThereRMChatTTsLeft()){
				chat_Item.canInteract = true;
			}
			else{
				chat_Item.canInteract = false;
			}
		}
		else{
			if(GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.chatReq || !GH.GetMFGameplayEnabled()){
				chat_Item.canInteract = true;
			}
			else{
				chat_Item.canInteract = false;
			}
		}
		UpdateComputer();
	}
	
	public void CheckPlayGames(){
		playGames_Item.canInteract = true;
		UpdateComputer();
	}
	
	public void CheckWatchTV(){
		watchTV_Item.canInteract = true;
		UpdateSofa();
	}
	
	public void CheckDishes(){
		// In REALITY the sink menu stays open though its wash item is disabled.
		if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY){
			doDishes_Item.canInteract = false;
			KSinkSelection.canTakeInteraction = true;
		}
		else{
			// A full pile first refreshes the counter so it shows the dishes-full item, then
			// decides whether washing is allowed.
			if(GH.IsDishesMaxed()){
				UpdateCounter();
				
				if(GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.washDishesReq || !GH.GetMFGameplayEnabled()){
					doDishes_Item.canInteract = true;
				}
				else{
					doDishes_Item.canInteract = false;
					// The menu is forced open while washing is refused; UpdateKSink below skips
					// recomputing it when the stat is short and plates remain, so the flag stays
					// true.
					KSinkSelection.canTakeInteraction = true;
				}
			}
			else{
				// With no dirty plates the item is disabled and UpdateKSink then recomputes the
				// menu flag, closing it. This branch compares only the stat, not the gameplay
				// switch.
				if(GH.listOfDirtyPlates.Count <= 0){
					doDishes_Item.canInteract = false;
				}
				else{
					if(GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.washDishesReq){
						doDishes_Item.canInteract = true;
					}
					else{
						doDishes_Item.canInteract = false;
						KSinkSelection.canTakeInteraction = true;
					}	
				}
			}
		}
		UpdateKSink();
	}
	
	public void CheckPrepareFood(){

		// Food can be prepared only when not in forced sleep, no food is on the table and no plate
		// is dropped; outside REALITY the dish pile must also not be full.
		if(!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()){
			if(GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY){
				if(!GH.foodOnTable && !GH.plateIsDropped){
					prepareHalfSandwich_Item.canInteract = true;
					prepareSandwich_Item.canInteract = true;
					prepareMeal_Item.canInteract = true;
				}
				else{
					prepareHalfSandwich_Item.canInteract = false;
					prepareSandwich_Item.canInteract = false;
					prepareMeal_Item.canInteract = false;
				}
				
			}
			else{
				if(!GH.foodOnTable && !GH.plateIsDropped && !GH.IsDishesMaxed()){
					prepareHalfSandwich_Item.canInteract = true;
					prepareSandwich_Item.canInteract = true;
					prepareMeal_Item.canInteract = true;
				}
				else{
					prepareHalfSandwich_Item.canInteract = false;
					prepareSandwich_Item.canInteract = false;
					prepareMeal_Item.canInteract = false;
				}
			}

		}
		else{
			prepareHalfSandwich_Item.canInteract = false;
			prepareSandwich_Item.canInteract = false;
			prepareMeal_Item.canInteract = false;
		}


		// The counter is rebuilt so its menu flag reflects the new item flags.
		UpdateCounter();
	}
	
	public void CheckEat(){
		// Eating needs food on the table that is not old; old food instead leads to the
		// clean-table menu.
		if(GH.foodOnTable && !GH.foodIsOld){
			eat_Item.canInteract = true;
		}
		else{
			eat_Item.canInteract = false;
		}
		UpdateTable();
	}
	
	public void CheckWindow(){
        if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
        {
            // Looking is gated by the per-time-of-day flag; calling needs the fortitude
            // requirement (or that gameplay off) and no earlier call.
            if (canDoLook)
            {
                look_Item.canInteract = true;
            }
            else
            {
                look_Item.canInteract = false;
            }

            if ((GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.callDadReq || !GH.GetMFGameplayEnabled()) && !hasCalledDad)
            {
                callDad_Item.canInteract = true;
            }
            else
            {
                callDad_Item.canInteract = false;
            }
            UpdateWindow();
        }
        else
        {
            // In forced sleep both items are disabled but the menu is not rebuilt, so its slots
            // and flag stay as they were.
            look_Item.canInteract = false;
            callDad_Item.canInteract = false;
        }
	}
	
	/// <summary>
	/// Called without an argument it closes the spider menu outright; with a spider present the
	/// kill option is allowed only outside REALITY.
	/// </summary>
	public void CheckKillSpider(bool spiderExists = false){
		if (spiderExists){
			if(GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY){
				killSpider_Item.canInteract = true;
			}
			else{
				killSpider_Item.canInteract = false;
			}
		}
		else{
			killSpider_Item.canInteract = false;
			SpiderSelection.canTakeInteraction = false;
		}
		
		UpdateSpider();
	}
	
	public void CheckAndSetCleanTable(){
		
		// Only old food on the table switches the table to the clean option; in other cases the
		// table menu is left unchanged.
		if(GH.foodOnTable && GH.foodIsOld){
			TableSelection.MenuItems[0] = cleanTable_Item;
			TableSelection.MenuItems[1] = back_Item;
			TableSelection.MenuItems[2] = none_Item;

			if(!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()){
				// The flag is set directly because cleanTable_Item is not passed through
				// CheckMenuInteractable here.
				TableSelection.canTakeInteraction = true;
			}
			else{
				TableSelection.canTakeInteraction = false;	
			}			
		}
		
	}
	
	public void CheckAndSetCleanFloor(){
		if(!GH.MentalFortitudeHandlerRef.GetIsForcedSleep()){
			// A dropped plate opens the floor menu; otherwise the menu closes and food preparation
			// is rechecked, since it also depends on plateIsDropped.
			if(GH.plateIsDropped){
				FloorSelection.canTakeInteraction = true;
			}
			else{
				FloorSelection.canTakeInteraction = false;
				CheckPrepareFood();
			}
		}
		else{
			FloorSelection.canTakeInteraction = false;
		}
		
	}
	
	public void CheckAndSetCleanCounter(){

		// Blocked during forced sleep or once an ending is chosen; otherwise the clean option
		// appears only for old food that is not on the table, and other cases leave the counter
		// unchanged.
		if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep() && !GH.EndingHandlerRef.EndingChosen){
			if(!GH.foodOnTable && GH.foodIsOld){
				
				CounterSelection.MenuItems[0] = cleanCounter_Item;
				CounterSelection.MenuItems[1] = back_Item;
				CounterSelection.MenuItems[2] = none_Item;
				CounterSelection.canTakeInteraction = true;	
			}	
		}
		else{
			CounterSelection.canTakeInteraction = false;
		}
		
		
	}
	
	/// <summary>
	/// Only slots change; CheckHunger keeps these slots while the saved preparation state is not
	/// NONE, and the menu flag is left to the caller or a later refresh.
	/// </summary>
	public void SetPrepareFoodInterrupted(){
		CounterSelection.MenuItems[0] = continue_Item;
		CounterSelection.MenuItems[1] = back_Item;
		CounterSelection.MenuItems[2] = none_Item;
	}
	
	public void CheckToilet(){
		
	}
	
	public void CheckProzac(){
		
	}
	
	/// <summary>
	/// Passing false lets a caller set the shower flags without rebuilding the bathtub menu.
	/// </summary>
	public void CheckShower(bool alsoUpdate = true){
		if(canDoLongShower){
			longShower_Item.canInteract = true;
		}
		else{
			longShower_Item.canInteract = false;	
		}
		if(canDoQuickShower){
			// The quick shower also needs the mental fortitude requirement, unless that gameplay
			// is off.
			if(GH.MentalFortitudeHandlerRef.GetMentalFortitudeStat() >= GH.MentalFortitudeHandlerRef.quickShowerReq || !GH.GetMFGameplayEnabled()){
				quickShower_Item.canInteract = true;
			}
			else{
				quickShower_Item.canInteract = false;
			}	
		}
		else{
			quickShower_Item.canInteract = false;	
		}
		if(alsoUpdate){
			UpdateBathtub();	
		}
		
	}
	
	public void CheckWashHands(){
		UpdateBasin();
	}
	
	public void CheckBrushTeeth(){
		UpdateBasin();
	}
	
	/// <summary>
	/// This only ever opens the door menu, and only if the door has not been used yet;
	/// CanNotGoToWork is the only method here that closes it alone.
	/// </summary>
	public void CanGoToWork(){
		if (!GH.MentalFortitudeHandlerRef.GetIsForcedSleep() && !GH.PlayerHandlerRef.hasInteractedWithFrontDoor){
			FrontDoorSelection.canTakeInteraction = true;
		}
	}
	
	public void CanNotGoToWork(){
		FrontDoorSelection.canTakeInteraction = false;	
	}



	public void GoodEndingStarted(){
		Debug.Log("------------------ GOOD ENDING STARTED");
		// Everything but the door is closed without a HUD refresh; only slot 0 of the door menu is
		// replaced, so its other slots keep their items.
		DeactivateAllInteractions(false, false);
		FrontDoorSelection.MenuItems[0] = openDoor_Item;
		FrontDoorSelection.canTakeInteraction = true;
		// Clearing this flag lets the player use the door again for the ending.
		GH.PlayerHandlerRef.hasInteractedWithFrontDoor = false;
		GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();

	}

	public void BadEndingStarted(){
		// Every menu including the door is closed, then only the letter menu is opened.
		DeactivateAllInteractions(true, false);
		LetterSelection.canTakeInteraction = true;
		if(GH.WrapperRef.GameHUDScript != null){
			GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
		}
		
	}
	
	/// <summary>
	/// Letter and basin close and the bathtub menu is replaced with the bad-ending item; the flag
	/// is set directly and the HUD is not refreshed here.
	/// </summary>
	public void BadEndingActivateBathtub(){
		LetterSelection.canTakeInteraction = false;
		
		BasinSelection.canTakeInteraction = false;
		
		BathtubSelection.canTakeInteraction = true;
		BathtubSelection.MenuItems[0] = badEndBathtub_Item;
		BathtubSelection.MenuItems[1] = back_Item;
		BathtubSelection.MenuItems[2] = none_Item;
	}
	
	/// <summary>
	/// Same pattern as the bathtub variant, but opens the basin; the bathtub flag is left as it
	/// was.
	/// </summary>
	public void BadEndingActivateBasin(){
		LetterSelection.canTakeInteraction = false;
		
		BasinSelection.canTakeInteraction = true;
		BasinSelection.MenuItems[0] = badEndBasin_Item;
		BasinSelection.MenuItems[1] = back_Item;
		BasinSelection.MenuItems[2] = none_Item;
	}



	public void CheckSadState(){
		// While sad or scared all menus including the door close and the HUD refreshes; otherwise
		// the full refresh restores them.
		if(GH.PlayerHandlerRef.GetSad()){
			DeactivateAllInteractions(true, true, false);
		}
		else{

			CheckAndUpdateAll();
		}
	}

	public void CheckScaredState(){
		if(GH.PlayerHandlerRef.GetScared()){
			DeactivateAllInteractions(true, true, false);			
		}
		else{
			CheckAndUpdateAll();
		}
	}


	public void CheckAndUpdateAll(bool alsoUpdateHUD = true){
		// Runs only with no ending set (enum value 0) and outside forced sleep; in forced sleep
		// only the bed is rebuilt, which then offers recover when fortitude is below the limit.
		if((int)GH.EndingHandlerRef.CurrentEnding == 0 && !GH.MentalFortitudeHandlerRef.GetIsForcedSleep()){
			// The door is only opened here; if work is not possible the door menu keeps its
			// current flag.
			if(GH.WorkHandlerRef.CheckCanWork(true)){
				CanGoToWork();
			}
			// Order matters: the item-flag checks run first, and SetPossibleInteractions runs last
			// so its living-room restriction and menu rebuilds take final effect.
			CheckEat();
			CheckPrepareFood();
			CheckDishes();
			CheckWindow();
			
			CheckAndSetCleanCounter();
			CheckAndSetCleanFloor();
			CheckAndSetCleanTable();
			CheckShower();
			
			CheckBrushTeeth();
			
			CheckChat();
			CheckPlayGames();
			
			CheckWatchTV();
			
			CheckSleep();
			
			SetPossibleInteractions();		
			if (alsoUpdateHUD)
			{
				GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
			}
		}
		else if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep())
		{
			UpdateBed();
		}
	}

	/// <summary>
	/// Spider and letter menus are not touched, and the door is closed only on request; menu
	/// contents stay in place, so a later refresh can restore them.
	/// </summary>
	public void DeactivateAllInteractions(bool alsoDoor, bool alsoUpdateHUD, bool alsoSave = true){

		Debug.Log("DEACTIVATING INTERACTIONS!");
		ComputerSelection.canTakeInteraction = false;
		BedSelection.canTakeInteraction = false;
		SofaSelection.canTakeInteraction = false;
		ToiletSelection.canTakeInteraction = false;
		BasinSelection.canTakeInteraction = false;
		BathtubSelection.canTakeInteraction = false;
		KSinkSelection.canTakeInteraction = false;
		CounterSelection.canTakeInteraction = false;
		TableSelection.canTakeInteraction = false;
		FloorSelection.canTakeInteraction = false;
		WindowSelection.canTakeInteraction = false;
		
		
		if(alsoDoor){
			FrontDoorSelection.canTakeInteraction = false;
			Debug.Log("Deactivating front door");
		}
		
		
		
		if (alsoUpdateHUD)
		{
			GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();
		}
	}
	
	/// <summary>
	/// Scans slots in order and stops at the first back or none item; the menu is enabled if any
	/// item before it can be interacted with. For example, dishes-full, back, none with dishes-full
	/// disabled gives false, while sleep, back, none with sleep enabled gives true.
	/// </summary>
	public void CheckMenuInteractable(ref IntMenuSelections menu){
		bool b = false;
		for(int i = 0; i < menu.MenuItems.Length; i++){
			if(menu.MenuItems[i].type != InteractionType.BACK && menu.MenuItems[i].type != InteractionType.NONE){
				if(menu.MenuItems[i].canInteract == true){
					b = true;
					break;
				}
			}
			else{break;}
		}
		menu.canTakeInteraction = b;
	}
	
	/// <summary>
	/// Only the flag is cleared; the window menu shows the call option again after the next
	/// CheckWindow or UpdateWindow.
	/// </summary>
	public void ResetOncePerGameInteractions(){
		hasCalledDad = false;
	}
	
	/// <summary>
	/// Flags are restored without rebuilding menus, so the bathtub and window menus update on the
	/// next check or full refresh.
	/// </summary>
	public void ResetTimeOfDayInteractions(){
		canDoLongShower = true; 		longShower_Item.canInteract = true;
		canDoQuickShower = true;		quickShower_Item.canInteract = true;
		canDoLook = true;				look_Item.canInteract = true;
	}
	
	/// <summary>
	/// Using either shower also uses the other by default; each passes false to the other so the
	/// pair calls each other only once.
	/// </summary>
	public void UsedQuickShower(bool alsoTriggerNormalShower = true){
		canDoQuickShower = false;
		quickShower_Item.canInteract = false;
		if(alsoTriggerNormalShower){
			UsedLongShower(false);	
		}
	}
	
	public void UsedLongShower(bool alsoTriggerQuickShower = true){
		canDoLongShower = false;
		longShower_Item.canInteract = false;
		if(alsoTriggerQuickShower){
			UsedQuickShower(false);	
		}
	}
	
	/// <summary>
	/// Only flags change; the window menu refreshes on the next CheckWindow.
	/// </summary>
	public void UsedLook(){
		canDoLook = false;
		look_Item.canInteract = false;
	}

	
	public bool GetHasCalledDad(){
		return hasCalledDad;
	}
	
	public void SetHasCalledDad(bool value){
		hasCalledDad = value;
	}
	
	
}
