/*
 * Keeps two integer stats for the player, mental fortitude (MF), held between 0 and 100, and
 * mental change (MC), which has no bounds, and applies signed deltas to them. Most of the class is
 * public tuning data (MF/MC delta pairs, thresholds and display labels) that can be edited in the
 * Unity Inspector. ChangeMentalFortitude is the main write path. It does nothing while MF gameplay
 * is off or the player is sad or scared; otherwise it worsens non-positive MF deltas by necessity
 * penalties, clamps MF, updates the HUD, rechecks MF-gated interactions and then tests for forced
 * sleep. Forced sleep is tracked as two separate flags, a backend lock on interactions, doors and
 * narration and a set of camera, sound and room-text effects, and each flag is switched on and off
 * by its own pair of methods. AddMC folds MC into MF and halves MC, and canAddMC, cleared there
 * and set again by ResetMidDayCheckers, records that it has run for the day.
 */
using UnityEngine;
using myNamespace;

public class MentalFortitudeHandler : MonoBehaviour {

    /*References =================================================================================================================================*/
    public GameHandler GH;

    /*MF Add Limiters ============================================================================================================================*/
    public int mfAddLimit_PosHigh = 7;
    /// <summary>
    /// These are public serialized fields on a MonoBehaviour, so values saved in the scene or
    /// prefab replace these initializers; a field with no initializer, such as mfAddLimit_Neutral,
    /// starts at 0 unless it is set there.
    /// </summary>
    public int mfAddLimit_PosLow = 1;
    public int mfAddLimit_Neutral;
    public int mfAddLimit_NegLow = -1;
    public int mfAddLimit_NegHigh = -7;

    /*Strings for MF Add ==========================================================================================*/
    public string mfTextName = "Mental Fortitude";
    public string mfTextMax = "Max";
    public string mfTextMCAdd_PosHigh = "Courage";
    public string mfTextMCAdd_PosLow = "Endure";
    public string mfTextMCAdd_Neutral = "Neutral";
    public string mfTextMCAdd_NegLow = "Decline";
    public string mfTextMCAdd_NegHigh = "Crash";
    public string mfTextStarved = "Starved";
    public string mfTextExhausted = "Exhausted";
    public string mfTextDirty = "Dirty";
    public string mfTextOverslept = "Overslept";
    public string mfTextLostAppetite = "Lost Appetite";
    public string mfTextEatAndThink = "Absent";
    public string mfTextSad_DropPlate = "Failure";
    public string mfTextSad_ShowerSev3 = "Oppressive";
    public string mfTextSad_Computer = "Drained";
    public string mfTextSad_Eat = "Faint";
    public string mfTextEatWhenStarved = "Sated";
    public string mfTextLateNightTV = "Numb";
    public string mfTextDayTV_RM = "Safe";
    public string mfTextEveningPlayGames = "Escapism";
    public string mfTextPlayGames_RM = "Isolated";
    public string mfTextKitchenWindow = "Calm";
	public string mfTextKitchenWindow_RM1 = "Daydream";
	public string mfTextKitchenWindow_RM2 = "Solitude";
    public string mfTextShowerLong = "Relaxed";
    public string mfTextShowerShort = "Brief";
    public string mfTextShowerSevOne = "Warmth";
    public string mfTextShowerSevTwo = "Seared";
    public string mfTextShowerSevFour = "Substitute";

    /*Event-Specific MF Values ===================================================================================================================*/
    public int scaredMF = -3;
    /// <summary>
    /// Each MF/MC pair is a signed delta of the shape ChangeMentalFortitude takes; a negative or
    /// zero MF value is made worse there by any active exhaustion, starvation or dirtiness penalty,
    /// while positive values are applied as written.
    /// </summary>
    public int scaredMC = 2;
    public int sadMF = -2;
    public int sadMC = -1;
    public int brushTeethMF = -1;
    public int brushTeethMC;
    public int shortShowerMF = 1;
    public int shortShowerMC = -1;
    public int longShowerMF = 4;
    public int longShowerMC = -1;

    public int prepHalfSandwichMF = -1;
    public int prepHalfSandwichMC;

    public int prepSandwichMF = -1;
    public int prepSandwichMC;

    public int prepMealMF = -1;
    public int prepMealMC;

    public int cleanCounterMF = -1;
    public int cleanCounterMC;

    public int cleanFloorMF = -2;
    public int cleanFloorMC;

    public int doDishesMF = -2;
    public int doDishesMC;

    public int eatMF = -1;
    public int eatMC;

    public int eatNegModMF_RM = -1;
    public int eatNegModMC_RM;

    public int eatNegativeMF = -2;
    public int eatNegativeMC = 1;
    public int eatPositiveMF = 2;
    public int eatPositiveMC = 1;
    public int eatEndOfTTMF_RM = -1;
    public int eatEndOfTTMC_RM = -1;
    public int eatAndThink_Mod_MF = -1;

    public int cleanTableMF = -1;
    public int cleanTableMC;

    public int kitchenWindowMF_NM = 6;
    public int kitchenWindowMC_NM = -2;
    public int kitchenWindowEarlyWeekMF_RM = 6;
    public int kitchenWindowEarlyWeekMC_RM = -2;
    public int kitchenWindowLateWeekMF_RM;
    public int kitchenWindowLateWeekMC_RM = 3;
    public int kitchenWindowMF_DailyMFMod_RM = -1;
    public int callDadMF = 2;
    public int callDadMC = 1;
    public int killSpiderMF = -5;
    public int killSpiderMC = 3;

    /// <summary>
    /// At -1000 this delta outweighs the whole 0 to 100 range, so passed to ChangeMentalFortitude
    /// it drives MF to the floor from any starting value: 100 - 1000 = -900, clamped to 0, which is
    /// below forcedSleepLimit.
    /// </summary>
    public int openLetterMF = -1000;
    public int openLetterMC;

    public int playGamesMF = -1;
    public int playGamesMC;

    public int playGamesPositiveMF = 2;
    public int playGamesPositiveMC = -1;

    public int playGamesNegMF_RM = -2;
    public int playGamesNegMC_RM = -1;

    public int computerEndOfTTMF_RM = 2;
    public int computerEndOfTTMC_RM = -1;

    public int chatMF = -1;
    public int chatMC;

    public int chatPositiveMF = -1;
    public int chatPositiveMC = 1;

    public int watchTVMF = 2;
    public int watchTVMC = -1;

    public int watchTVPositiveMF = 1;
    public int watchTVPositiveMC;

    public int watchTVPosRMDayMF = 1;
    public int watchTVPosRMDayMC = -1;

    public int napSofaMF = -1;
    public int napSofaMC;

    public int sleepMF = -1;
    public int sleepMC;

    public int sleepNegativeMF = -2;
    public int sleepNegativeMC = -1;

    public int dropPlateMF = -2;
    public int dropPlateMC = 4;

    public int sevOneShowerMF = 3;
    public int sevOneShowerMC = -1;
	public int sevTwoShowerMF = 2;
	public int sevTwoShowerMC = -1;
	public int sevThreeShowerMF = -2;
    public int sevThreeShowerMC = 3;
    public int sevFourShowerMF = 4;
    public int sevFourShowerMC = -1;

    public int takePillsMC;
    public int takePillsBaseMF = 1;
    public int takePillsMF = 1;

    public int eatTT2P0MF = 0;
    public int eatTT6P1MF = 0;



    /** Timetable MF
     */
    //Morning
    public int sleepTT0P0MF = 0;
    public int sleepTT0P0MC = 2;
    public int sleepTT0P1MF = -1;
    public int sleepTT0P1MC = 2;

    public int sleepTT1P0MF = 0;
    public int sleepTT1P0MC = 2;
    public int sleepTT1P1MF = -1;
    public int sleepTT1P1MC = 3;

    public int sleepTT2P0MF = 0;
    public int sleepTT2P0MC = 2;
    public int sleepTT2P1MF = -1;
    public int sleepTT2P1MC = 3;

    public int eatTT0P0MF = -1;
    public int eatTT0P0MC = 1;
    public int eatTT0P1MF = -1;
    public int eatTT0P1MC = 2;

    public int eatTT1P0MF = -1;
    public int eatTT1P0MC = 2;
    public int eatTT1P1MF = -1;
    public int eatTT1P1MC = 3;

    public int eatTT2P0MC = 3;
    public int eatTT2P1MF = -2;
    public int eatTT2P1MC = 1;

    public int eatTT3P0MF = -1;
    public int eatTT3P0MC = 1;
    public int eatTT3P1MF = -1;
    public int eatTT3P1MC = 3;

    public int compTT0P0MF = 3;
    public int compTT0P0MC = -1;
    public int compTT0P1MF = 2;
    public int compTT0P1MC = -2;

    public int compTT1P0MF = 1;
    public int compTT1P0MC = 2;
    public int compTT1P1C1MF = 2;
    public int compTT1P1C1MC = 3;
    public int compTT1P1C2MF = -3;
    public int compTT1P1C2MC = -2;

    public int compTT2P0MF = 1;
    public int compTT2P0MC;
    public int compTT2P1MF = 4;
    public int compTT2P1MC = 1;

    public int compTT3P0MF = 2;
    public int compTT3P0MC = -2;
    public int compTT3P1MF = 4;
    public int compTT3P1MC = -2;

	public int dcNmNum1C1MF = 8;
	public int dcNmNum1C1MC = 1;
	public int dcNmNum1C2MF = 0;
	public int dcNmNum1C2MC = 5;

	//Afternoon TT
	public int sleepTT3P0MF = 3;
    public int sleepTT3P0MC = 2;
    public int sleepTT3P1MF = 3;
    public int sleepTT3P1MC = 3;

    public int sleepTT4P0MF = -2;
    public int sleepTT4P0MC = 1;
    public int sleepTT4P1MF = -2;
    public int sleepTT4P1MC = 3;

    public int sleepTT5P0MF = -2;
    public int sleepTT5P0MC = 0;
    public int sleepTT5P1MF = -3;
    public int sleepTT5P1MC = 0;

    public int sleepTT6P0MF = 4;
    public int sleepTT6P0MC = -1;
    public int sleepTT6P1MF = -3;
    public int sleepTT6P1MC = -1;
    
    public int eatTT4P0MF = -3;
    public int eatTT4P0MC = 3;
    public int eatTT4P1MF = -2;
    public int eatTT4P1MC = 3;

    public int eatTT5P0MF = -4;
    public int eatTT5P0MC = 3;
    public int eatTT5P1MF = -1;
    public int eatTT5P1MC = 4;

    public int eatTT6P0MF = -1;
    public int eatTT6P0MC = 2;
    public int eatTT6P1MC = 2;

    public int compTT4P0MF = 2;
    public int compTT4P0MC = -1;
    public int compTT4P1MF = 4;
    public int compTT4P1MC = -2;

    public int compTT5P0MF = 3;
    public int compTT5P0MC = -1;
    public int compTT5P1MF = 2;
    public int compTT5P1MC = -1;
    public int compTT5P2MF = 2;
    public int compTT5P2MC = -2;

    public int compTT6P0MF = 2;
    public int compTT6P0MC = -1;
    public int compTT6P1MF = 3;
    public int compTT6P1MC = -2;

	public int dcNmFriC2MF = -2;
	public int dcNmFriC2MC = 0;

	//Evening TT
	public int sleepTT7P0MF = 3;
	public int sleepTT7P0MC = -1;
	public int sleepTT7P1MF = 4;
	public int sleepTT7P1MC = -2;

	public int sleepTT8P0MF = 1;
	public int sleepTT8P0MC = 3;
	public int sleepTT8P1MF = -3;
	public int sleepTT8P1MC = 2;

	public int sleepTT9P0MF = 4;
	public int sleepTT9P0MC = 2;
	/// <summary>
	/// With no initializer this MF delta is 0, so the pair changes only MC unless the Inspector
	/// sets it; as a zero MF delta it still picks up necessity penalties in ChangeMentalFortitude.
	/// </summary>
	public int sleepTT9P1MF;
	public int sleepTT9P1MC = -1;

	public int compTT7P0MF = 3;
	public int compTT7P0MC = -1;
	public int compTT7P1MF = -2;
	public int compTT7P1MC = 2;
	public int compTT7P2MF = -3;
	public int compTT7P2MC = 2;

	public int compTT8P0MF = 2;
	public int compTT8P0MC = -1;
	public int compTT8P1MF = 3;
	public int compTT8P1MC = -2;

	public int dcRmWedC2MF = -6;
    public int dcRmWedC2MC = 0;

    //Late TT
	public int sleepTT10P0MF = -2;
	public int sleepTT10P0MC = 1;
	public int sleepTT10P1MF = -3;
	public int sleepTT10P1MC = 2;

	public int sleepTT11P0MF = -3;
	public int sleepTT11P0MC = 2;
	public int sleepTT11P1MF = -3;
	public int sleepTT11P1MC = 3;

	public int sleepTT12P0MF = -2;
	public int sleepTT12P0MC = 1;
	public int sleepTT12P1MF = -3;
	public int sleepTT12P1MC = 2;

	public int sleepTT13P0MF = -1;
	public int sleepTT13P0MC = 2;
	public int sleepTT13P1C1MF = -1;
	public int sleepTT13P1C1MC = 3;
	public int sleepTT13P1C2MF = -1;
	public int sleepTT13P1C2MC = 3;

	public int sleepTT14P0MF = -2;
	public int sleepTT14P0MC = 1;
	public int sleepTT14P1MF = -1;
	public int sleepTT14P1MC = 4;

	public int sleepTT15P0MF = 0;
	public int sleepTT15P0MC = 2;
	public int sleepTT15P1MF = -1;
	public int sleepTT15P1MC = 2;


    /*Interactions Specific to Weekdays==============================================================================================================================================*/
    public int weekdaysTT0P0C1MF = 2;
    public int weekdaysTT0P0C1MC = 0;
	public int weekdaysTT0P0C2MF = 0;
	public int weekdaysTT0P0C2MC = 2;

	public int weekdaysTT1P0C1MF = -2;
	public int weekdaysTT1P0C1MC = 0;
	public int weekdaysTT1P0C2MF = 0;
	public int weekdaysTT1P0C2MC = 2;

	public int weekdaysTT5P0C1MF = 3;
	public int weekdaysTT5P0C1MC = 0;
	public int weekdaysTT5P0C2MF = -2;
	public int weekdaysTT5P0C2MC = -1;

    /*Leave For Work*/
    public int leaveForWorkTT0P0MF = -1;
    public int leaveForWorkTT0P0MC = -1;
    public int leaveForWorkTT0P1MF = -1;
    public int leaveForWorkTT0P1MC = -2;

    public int leaveForWorkTT1P0MF = -2;
    public int leaveForWorkTT1P0MC = -2;
    public int leaveForWorkTT1P1MF = -3;
    public int leaveForWorkTT1P1MC = -2;

    /*Call Dad*/
    public int callDadTT0P0MF = -5;
    public int callDadTT0P0MC = 3;
    public int callDadTT0P1MF = 8;
    public int callDadTT0P1MC = 2;

    /*Interactions Specific to Reality====================================================================================================================================*/

    /*Eat*/
    public int RM_eatTT0P0MF = -3;
    public int RM_eatTT0P0MC = 2;
	public int RM_eatTT0P1MF = 0;
	public int RM_eatTT0P1MC = 1;

	public int RM_eatTT1P0MF = -2;
	public int RM_eatTT1P0MC = 2;
	public int RM_eatTT1P1MF = -3;
	public int RM_eatTT1P1MC = 2;

	public int RM_eatTT2P0MF = 3;
	public int RM_eatTT2P0MC = 1;
	public int RM_eatTT2P1MF = -1;
	public int RM_eatTT2P1MC = -2;

	public int RM_eatTT3P0MF = -2;
	public int RM_eatTT3P0MC = 2;
	public int RM_eatTT3P1MF = -2;
	public int RM_eatTT3P1MC = 3;

	public int RM_eatTT4P0MF = -2;
	public int RM_eatTT4P0MC = 2;
	public int RM_eatTT4P1MF = -3;
	public int RM_eatTT4P1MC = 3;

	public int RM_eatTT5P0C1MF = 3;
	public int RM_eatTT5P0C1MC = 2;
	public int RM_eatTT5P0C2MF = -2;
	public int RM_eatTT5P0C2MC = 1;
	public int RM_eatTT5P1MF = -2;
	public int RM_eatTT5P1MC = -1;
	public int RM_eatTT5P2MF = -1;
	public int RM_eatTT5P2MC = -2;

	public int RM_eatTT6P0MF = -2;
	public int RM_eatTT6P0MC = 2;
    public int RM_eatTT6P1MC = 0;
	public int RM_eatTT6P1MF = -2;

	public int RM_eatTT7P0C1MF = 3;
	public int RM_eatTT7P0C1MC = 1;
	public int RM_eatTT7P0C2MF = 3;
	public int RM_eatTT7P0C2MC = 1;

	public int RM_eatTT7P1C1MF = 2;
	public int RM_eatTT7P1C1MC = 1;
	public int RM_eatTT7P1C2MF = 3;
	public int RM_eatTT7P1C2MC = 1;

	public int RM_eatTT7P2C1MF = 2;
	public int RM_eatTT7P2C1MC = 1;
	public int RM_eatTT7P2C2MF = 3;
	public int RM_eatTT7P2C2MC = 1;

    /*Computer*/
    public int RM_compTT0P0MF = 3;
	public int RM_compTT0P0MC = -1;
	public int RM_compTT0P1MF = 2;
	public int RM_compTT0P1MC = -1;

	public int RM_compTT1P0MF = 0;
	public int RM_compTT1P0MC = 3;
	public int RM_compTT1P1MF = 3;
	public int RM_compTT1P1MC = -1;

	public int RM_compTT2P0MF = -2;
	public int RM_compTT2P0MC = 0;
	public int RM_compTT2P1MF = 4;
	public int RM_compTT2P1MC = 2;

	public int RM_compTT3P0MF = 1;
	public int RM_compTT3P0MC = -2;
	public int RM_compTT3P1MF = 2;
	public int RM_compTT3P1MC = -1;

	public int RM_compTT4P0MF = 2;
	public int RM_compTT4P0MC = -1;
	public int RM_compTT4P1MF = 2;
	public int RM_compTT4P1MC = -1;

	public int RM_compTT5P0MF = -3;
	public int RM_compTT5P0MC = 1;
	public int RM_compTT5P1MF = -2;
	public int RM_compTT5P1MC = 1;

	public int RM_compTT6P0MF = 1;
	public int RM_compTT6P0MC = 0;
	public int RM_compTT6P1MF = -4;
	public int RM_compTT6P1MC = 1;

	public int RM_compTT7P0MF = 0;
	public int RM_compTT7P0MC = 1;
	public int RM_compTT7P1MF = -4;
	public int RM_compTT7P1MC = -2;

    /*Sleep*/
	public int RM_sleepTT0P0MF = 3;
	public int RM_sleepTT0P0MC = 1;
	public int RM_sleepTT0P1MF = 0;
	public int RM_sleepTT0P1MC = -2;

	public int RM_sleepTT1P0MF = 1;
	public int RM_sleepTT1P0MC = 3;
	public int RM_sleepTT1P1MF = 0;
	public int RM_sleepTT1P1MC = -2;

	public int RM_sleepTT2P0MF = 1;
	public int RM_sleepTT2P0MC = 2;
	public int RM_sleepTT2P1MF = -3;
	public int RM_sleepTT2P1MC = -2;

	public int RM_sleepTT3P0MF = 3;
	public int RM_sleepTT3P0MC = -1;
	public int RM_sleepTT3P1MF = 2;
	public int RM_sleepTT3P1MC = -3;

	public int RM_sleepTT4P0MF = -1;
	public int RM_sleepTT4P0MC = 2;
	public int RM_sleepTT4P1MF = -1;
	public int RM_sleepTT4P1MC = -2;

	public int RM_sleepTT5P0MF = -2;
	public int RM_sleepTT5P0MC = 2;
	public int RM_sleepTT5P1MF = 0;
	public int RM_sleepTT5P1MC = 2;

	public int RM_sleepTT6P0C1MF = -3;
	public int RM_sleepTT6P0C1MC = 2;
	public int RM_sleepTT6P0C2MF = -1;
	public int RM_sleepTT6P0C2MC = -2;

	public int RM_sleepTT7P0C1MF = -1;
	public int RM_sleepTT7P0C1MC = -3;
	public int RM_sleepTT7P0C2MF = 0;
	public int RM_sleepTT7P0C2MC = -2;

	public int RM_sleepTT8P0C1MF = 1;
	public int RM_sleepTT8P0C1MC = 3;
	public int RM_sleepTT8P0C2MF = 2;
	public int RM_sleepTT8P0C2MC = -2;

	public int RM_sleepTT9P0C1MF = 1;
	public int RM_sleepTT9P0C1MC = 2;
	public int RM_sleepTT9P0C2MF = -2;
	public int RM_sleepTT9P0C2MC = -1;
	public int RM_sleepTT9P1MF = 2;
	public int RM_sleepTT9P1MC = 1;
	public int RM_sleepTT9P2MF = -1;
	public int RM_sleepTT9P2MC = 3;

	public int RM_sleepTT10P0C1MF = -3;
	public int RM_sleepTT10P0C1MC;
	public int RM_sleepTT10P0C2MF = -2;
	public int RM_sleepTT10P0C2MC;
	public int RM_sleepTT10P1MF = 2;	
	public int RM_sleepTT10P1MC = 3;
	public int RM_sleepTT10P2MF = 3;
	public int RM_sleepTT10P2MC = 2;

    /*Leave For Work*/
	public int RM_leaveForWorkTT0P0MF = 0;
	public int RM_leaveForWorkTT0P0MC = -2;
	public int RM_leaveForWorkTT0P1MF = -1;
	public int RM_leaveForWorkTT0P1MC = -2;

	public int RM_leaveForWorkTT1P0C1MF = 2;
	public int RM_leaveForWorkTT1P0C1MC;
	public int RM_leaveForWorkTT1P0C2MF = 1;
	public int RM_leaveForWorkTT1P0C2MC = 2;

	public int RM_leaveForWorkTT1P1MF = -3;
	public int RM_leaveForWorkTT1P1MC = -2;
	public int RM_leaveForWorkTT1P2MF = -3;
	public int RM_leaveForWorkTT1P2MC = -2;

    /*Weekdays*/
    public int RM_weekdaysTT0P0MF = 3;
	public int RM_weekdaysTT0P0MC = 0;
	public int RM_weekdaysTT0P1C1MF = -2;
	public int RM_weekdaysTT0P1C1MC = 1;
	public int RM_weekdaysTT0P1C2MF = -1;
	public int RM_weekdaysTT0P1C2MC = 2;

	public int RM_weekdaysTT1P0MF = 3;
	public int RM_weekdaysTT1P0MC = 0;
	public int RM_weekdaysTT1P1C1MF = 2;
	public int RM_weekdaysTT1P1C1MC = 1;
	public int RM_weekdaysTT1P1C2MF = -1;
	public int RM_weekdaysTT1P1C2MC = -3;

	public int RM_weekdaysTT2P0MF = 4;
	public int RM_weekdaysTT2P0MC = 0;
	public int RM_weekdaysTT2P1C1MF = -3;
	public int RM_weekdaysTT2P1C1MC = -1;
	public int RM_weekdaysTT2P1C2MF = 3;
	public int RM_weekdaysTT2P1C2MC = 1;

	public int RM_weekdaysTT3P0C1MF = -2;
	public int RM_weekdaysTT3P0C1MC = 3;
	public int RM_weekdaysTT3P0C2MF = -4;
	public int RM_weekdaysTT3P0C2MC = -3;

	public int RM_weekdaysTT4P0MF = 4;
	public int RM_weekdaysTT4P0MC = 2;
	public int RM_weekdaysTT4P1C1MF = 2;
	public int RM_weekdaysTT4P1C1MC = -4;
	public int RM_weekdaysTT4P1C2MF = -2;
	public int RM_weekdaysTT4P1C2MC = 2;


    /*Kitchen Window Random Events in Reality - Gain 1 MC*/
    public int RM_BC_TT0P0MF = 1;
	/// <summary>
	/// Every pair in this group is +1 MF and +1 MC.
	/// </summary>
	public int RM_BC_TT0P0MC = 1;
	public int RM_BC_TT1P0MF = 1;
	public int RM_BC_TT1P0MC = 1;
	public int RM_BC_TT1P1MF = 1;
	public int RM_BC_TT1P1MC = 1;
	public int RM_BC_TT1P2MF = 1;
	public int RM_BC_TT1P2MC = 1;
	public int RM_BC_TT1P3MF = 1;
	public int RM_BC_TT1P3MC = 1;
	public int RM_BC_TT1P4MF = 1;
	public int RM_BC_TT1P4MC = 1;

    public int dcNmNum3C2MC = 0;


    public int dcNmNum1_C1Req = 40;
    public int dcNmNum2_C1Req = 40;
    public int dcNmNum3_C2Req = 45;
    public int dcNmNum4_C1Req = 40;
    public int dcNmNum5_C1Req = 45;
	public int dcNmFri_C1Req = 30;
	public int dcRmMon_C1Req = 30;
	public int dcRmTue_C1Req = 45;
	public int dcRmWed_C1Req = 30;
	public int dcRmThu_C1Req = 40;

	public int dcNmNum2C1MF = 8;
	public int dcNmNum2C1MC = 1;
	public int dcNmNum2C2MF = -6;
	public int dcNmNum2C2MC = 2;

	public int dcNmNum3C1MF = -3;
	public int dcNmNum3C1MC = 2;
	public int dcNmNum3C2MF = -6;

	public int dcNmNum4C1MF = 9;
	public int dcNmNum4C1MC = 1;
	public int dcNmNum4C2MF = -5;
	public int dcNmNum4C2MC;

	public int dcNmNum5C1MF = 9;
	public int dcNmNum5C1MC = 1;
	public int dcNmNum5C2MF = -7;
	public int dcNmNum5C2MC = 2;

	public int dcNmThuC1MF = -2;
	public int dcNmThuC1MC = 1;
	public int dcNmThuC2MF = -5;
	public int dcNmThuC2MC = 2;

	public int dcNmFriC1MF = -7;
	public int dcNmFriC1MC = 4;

	public int dcRmMonC1MF = -5;
	public int dcRmMonC1MC = -2;
	public int dcRmMonC2MF = -7;
	public int dcRmMonC2MC = 2;

    public int dcRmTueC1MF = -7;
	public int dcRmTueC1MC = 2;
	public int dcRmTueC2MF = -5;
	public int dcRmTueC2MC = -2;

	public int dcRmWedC1MF = -7;
	public int dcRmWedC1MC = 3;

	public int dcRmThuC1MF = -7;
	public int dcRmThuC1MC = 1;
	public int dcRmThuC2MF = 5;
	public int dcRmThuC2MC = 2;

	public int dcRmFriC1MF = -6;
	public int dcRmFriC1MC = -2;
	public int dcRmFriC2MF = -8;
	public int dcRmFriC2MC = 2;


    /*Private/Public Vars and References */
    public bool canAddMC = true;    //Used to cap 1 add mental change per day, regardless of interaction

    /// <summary>
    /// Current MF. ChangeMentalFortitude and AddMC keep it within 0 to mentalFortitudeLimit, but
    /// SetMentalFortitudeStat and SetComputerStartingValues assign it directly with no clamp.
    /// </summary>
    private int mentalFortitude;
    private int mentalFortitudeStartVal = 45;
    private int mentalFortitudeStartVal_Comp = 60;

    /// <summary>
    /// Current MC, never clamped; AddMC adds its full value to MF and then keeps only half of it.
    /// </summary>
    private int mentalChange;
    private int mentalChangeStartVal_Comp = -5;

	/// <summary>
	/// MF strictly below this value forces sleep; exactly 10 counts as awake in both
	/// CheckForcedSleep and CheckIfMentalIsAboveSleepLimit.
	/// </summary>
	public int forcedSleepLimit = 10;
	public int sleepRecoverValue = 25;
    /// <summary>
    /// Backend lock state, set by ActivateForcedSleepBackend and cleared by
    /// DeactivateForcedSleepBackend; each of those returns early when the flag already matches, so
    /// repeated calls do nothing.
    /// </summary>
    private bool isForcedToSleep;
    /// <summary>
    /// Separate flag for the blackout, ambience and room-text effects, so the backend can be locked
    /// while the effects are off, e.g. CheckForcedSleep(false) activates only the backend.
    /// </summary>
    private bool forcedSleepEffectsActive;

    /// <summary>
    /// Upper clamp for MF; CheckIfMentalFortitudeIsMaxed compares against it with equality.
    /// </summary>
    private int mentalFortitudeLimit = 100;
    /// <summary>
    /// No initializer, so it is 0, and a fresh game set up through ResetStats begins with MC 0 and
    /// MF mentalFortitudeStartVal (45).
    /// </summary>
    private int mentalChangeStartVal;

	/*Negative Value Variables for Necessities*/								
	public int starvedMFChange = -1;
    /// <summary>
    /// Necessity penalties are added to any MF delta of zero or below; with all three active, a -1
    /// delta becomes -4.
    /// </summary>
    public int exhaustedMFChange = -1;
    public int dirtyMFChange = -1;

	/*Custom Requirement Checks*/
	public int callDadReq = 80;
	public int chatReq = 60;
    public int quickShowerReq = 40;
    public int washDishesReq = 20;
    public string preReqText = " Requires ";

    public int mfTruePurposeNarrationLimit = 60;

    /// <summary>
    /// Becomes true at the end of Start, after GH is resolved and ResetStats has run.
    /// </summary>
    public bool hasRunInit = false;


    /*Initilization Code =========================================================================================================================*/
    void Start () {
        // GH is either assigned in the Inspector or found here by object name; if no object named
        // GameHandler exists, Find returns null and GetComponent throws. Every other method
        // dereferences GH, so it must be resolved before ResetStats runs.
        if (GH == null) {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }
        ResetStats();
        hasRunInit = true;
    }

    public void ResetStats() {
        // Stats are set to their starting values only when no game is in progress, so continuing a
        // game keeps MF and MC. The forced sleep flags are cleared either way, but directly and
        // not through the Deactivate methods, so camera, sound and doorway state are not reverted
        // here.
        if (GH.hasOngoingGame == false) {
            mentalFortitude = mentalFortitudeStartVal;
            mentalChange = mentalChangeStartVal; 
        }
        isForcedToSleep = false;
        forcedSleepEffectsActive = false;
    }

    public void SetComputerStartingValues() {
        // Overwrites both stats unconditionally, ignoring hasOngoingGame, with MF 60 and MC -5.
        mentalFortitude = mentalFortitudeStartVal_Comp;
        mentalChange = mentalChangeStartVal_Comp;
    }

    public void Update() {

        /*Emergency Dev Key*/
        if (GH.allowDevButtons && Input.GetKeyDown(KeyCode.F9) && GH.CurrentState == GameState.GAME) {
            // This passes through the same gating as any change, so it does nothing while the
            // player is sad or scared; +100 always lands on the 100 cap and, being positive, gets
            // no necessity penalty.
            ChangeMentalFortitude(100, 0);          //ChangeMF+MC to fix out of bound errors in the chart
        }
    }



    /*Backend Functions ==========================================================================================================================*/
    public void ChangeMentalFortitude(int mfChange, int mcChange, GameObject uiCoord = null, int timeIncrease = 0, bool checkForcedS = true) {

        // The whole change is dropped, not deferred, while MF gameplay is disabled or the player
        // is sad or scared.
        if (GH.GetMFGameplayEnabled() && GH.PlayerHandlerRef.GetSad() == false && GH.PlayerHandlerRef.GetScared() == false) {

            // Pre-change values are kept because the HUD receives both the before and after values
            // of each stat.
            int tempMF = mentalFortitude;
            int tempMC = mentalChange;

            // The test is <= 0, so a zero delta can still lower MF: with the player dirty, 0
            // becomes -1. Example: -2 while exhausted and starved becomes -4. Positive deltas are
            // never reduced.
            if (mfChange <= 0) {
                if (GH.StatRef.GetIsExhausted()) {
                    mfChange += exhaustedMFChange;
                }
                if (GH.StatRef.GetIsStarved()) {
                    mfChange += starvedMFChange;
                }
                if (GH.StatRef.GetIsDirty()) {
                    mfChange += dirtyMFChange;
                }
            }

            mentalFortitude += mfChange;
            // MC has no bounds, so repeated changes accumulate freely in either direction.
            mentalChange += mcChange;

            // Example: MF 5 with a -8 delta gives -3 and is raised to 0; MF 98 with +5 gives 103
            // and is capped at 100.
            if (mentalFortitude < 0) {  //Limit at 0
                mentalFortitude = 0;
            } else if (mentalFortitude > mentalFortitudeLimit) {
                mentalFortitude = mentalFortitudeLimit;
            }

           
            
            // HUD feedback appears only when a screen anchor is given; the stat change itself
            // happens either way.
            if (uiCoord != null) {
                GH.WrapperRef.GameHUDScript.CreateMentalFortitudeUI(uiCoord, tempMF, mentalFortitude, tempMC, mentalChange);
            }

            // Chat, dishes, shower and window availability are rechecked after every applied
            // change, before the forced sleep test.
            CheckMFDependentInteractions();

            // Forced sleep is tested only when asked and only when a room is loaded, since
            // ActivateForcedSleepBackend reads CurrentRoom.name; passing true starts the effects
            // together with the backend.
            if (checkForcedS && GH.CurrentRoom != null) {
                CheckForcedSleep(true);     //Check if the player is forced to sleep
            }

            Debug.Log("MF: " + mentalFortitude + "\nMC: " + mentalChange);
        }
    }


    /// <summary>
    /// The window check is skipped in the REALITY theme, and all four checks stop once any ending
    /// is set.
    /// </summary>
    public void CheckMFDependentInteractions() {

        if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY && GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
            GH.InteractionChoiceRef.CheckWindow();
        }
        if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
            GH.InteractionChoiceRef.CheckChat();
            GH.InteractionChoiceRef.CheckDishes();
            GH.InteractionChoiceRef.CheckShower(true);
        }

    }


    /// <summary>
    /// Unlike ChangeMentalFortitude, this ignores the sad, scared and MF gameplay gates, applies no
    /// necessity penalties, and does not recheck interactions or forced sleep. It does not read
    /// canAddMC either, so the once-per-day rule holds only if callers check that flag first.
    /// </summary>
    public void AddMC(GameObject uiCoord) {

        /*Here to ensure its max 1 add per day*/

        int tempMC = mentalChange;
        // MC is copied before halving so that its full value goes into MF. CutMCInHalf uses
        // integer division, which truncates toward zero before FloorToInt sees the result, so 7
        // becomes 3 and -5 becomes -2. Example: MF 50 and MC 7 give MF 57 and MC 3.
        mentalChange = CutMCInHalf(mentalChange);

        int tempMF = mentalFortitude;
        mentalFortitude += tempMC;

        // Same 0 to 100 clamp as ChangeMentalFortitude; e.g. MF 3 with MC -6 gives -3, raised to
        // 0.
        if (mentalFortitude < 0) {              //Limit at 0
            mentalFortitude = 0;
        } else if (mentalFortitude >mentalFortitudeLimit) {
            mentalFortitude = mentalFortitudeLimit;
        }

        canAddMC = false;           //Auto lock function, for 1/day limit
        // uiCoord goes to the HUD without the null check that ChangeMentalFortitude uses; the
        // extra true argument marks this HUD call apart from that one.
        GH.WrapperRef.GameHUDScript.CreateMentalFortitudeUI(uiCoord, tempMF, mentalFortitude, tempMC, mentalChange, true);
    }


    /// <summary>
    /// Only reopens the daily AddMC slot; nothing else is reset mid-day.
    /// </summary>
    public void ResetMidDayCheckers() {
        //Only 1 limiter here for MC mid day
        canAddMC = true;
    }

    /*Forced Sleep Functions*/
    public void CheckForcedSleep(bool alsoActivateEffects = false) {

        // Does nothing while MF gameplay is off or once an ending is set.
        if (GH.GetMFGameplayEnabled() && GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
            // Sleep starts at MF below 10, and only if the player is not already forced. Effects
            // follow only when alsoActivateEffects is true, so callers passing false must start
            // them later with ActivateForcedSleepEffects.
            if (mentalFortitude < forcedSleepLimit) {
                if (!isForcedToSleep) {
                    ActivateForcedSleepBackend();

                    if (alsoActivateEffects) {
                        ActivateForcedSleepEffects();
                    }

                }
            } else if (mentalFortitude >= forcedSleepLimit && isForcedToSleep && !GH.GetMFUIEnabled()) {
                // Release needs MF back at 10 or above, an active lock and the MF UI disabled;
                // while that UI is enabled, recovered MF leaves the player forced to sleep here.
                // Backend and effects end together, with the door block removed non-instantly.
                DeactivateForcedSleepBackend(false);
                DeactivateForcedSleepEffects();
            }

        }

    }

    public void ActivateForcedSleepBackend() {

        // Guarded by its own flag, so a second call does nothing. It reads GH.CurrentRoom.name
        // without a null check, so a room must be loaded.
        if (GH.GetMFGameplayEnabled() && !isForcedToSleep) {

            isForcedToSleep = true;
            GH.InteractionChoiceRef.DeactivateAllInteractions(true, true, true);
            GH.InteractionChoiceRef.UpdateBed();

            // Room handling is chosen by object name and then a cast of CurrentRoomScript; if the
            // script type does not match the name, the cast throws InvalidCastException.
            if (GH.CurrentRoom.name == "Hallway") {

                Hallway hw = (Hallway)GH.CurrentRoomScript;
                hw.CheckForcedSleepDoorBlocks();

            } else if (GH.CurrentRoom.name == "LivingRoom") {

                LivingRoom lr = (LivingRoom)GH.CurrentRoomScript;
                lr.BedVolumeGO.GetComponent<BedVolume>().blackDoorwayScriptRef.ToggleBlack(true, false);

                /*This is a failsafe as this does not properly initialize the first time ToggleBlack() is run*/
                GH.WrapperRef.GameHUDScript.UpdateInteractionMenuSelections();


            }
            // Normal narration is held off for the whole lock; DeactivateForcedSleepBackend turns
            // it back on only outside the REALITY theme and before any ending.
            GH.NarrationTextRef.SetCanPlayNormalTexts(false);
        }
    }


    public void ActivateForcedSleepEffects() {

        // Unlike the backend, the effects also require a loaded room and no ending, and they are
        // skipped if already showing.
        if (GH.GetMFGameplayEnabled() && GH.CurrentRoom != null && GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE && !forcedSleepEffectsActive) {

            GH.CameraRef.ShowBlackOut(false);
            GH.WrapperRef.GameHUDScript.TagNarrationTextForRemoval(true);
            GH.SoundRef.TransitionToForcedSleepAmbience();
            GH.WrapperRef.GameHUDScript.ChangeRoomTextsToForcedSleep();
            forcedSleepEffectsActive = true;
        }

    }


    public void DeactivateForcedSleepBackend(bool removeDoorBlockInstantly = false) {

        // Only undoes an active lock. All interactions are re-evaluated, and in the LivingRoom the
        // doorway blackout is lifted, instantly when removeDoorBlockInstantly is true.
        if (isForcedToSleep) {

            isForcedToSleep = false;
            GH.InteractionChoiceRef.CheckAndUpdateAll(true);

            // Reads CurrentRoom.name without a null check, so a room must be loaded when the lock
            // is released.
            if (GH.CurrentRoom.name == "LivingRoom") {

                LivingRoom lr = (LivingRoom)GH.CurrentRoomScript;
                lr.BedVolumeGO.GetComponent<BedVolume>().blackDoorwayScriptRef.ToggleBlack(false, removeDoorBlockInstantly);
            }

            // In the REALITY theme or after an ending, narration stays disabled after the lock
            // ends.
            if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY && GH.EndingHandlerRef.CurrentEnding == EndingTypes.NONE) {
                GH.NarrationTextRef.SetCanPlayNormalTexts(true);
            }
        }

    }


    public void DeactivateForcedSleepEffects() {

        // Independent of the backend flag, so the effects can end without the lock ending and vice
        // versa.
        if (forcedSleepEffectsActive) {

            GH.CameraRef.HideBlackOut(true);
            GH.SoundRef.ForcedSleepToNormalMusic();
            GH.WrapperRef.GameHUDScript.ChangeRoomTextsToNormal();


            forcedSleepEffectsActive = false;
        }
    }


    /*Misc Functions  ============================================================================================================================*/
    public int CutMCInHalf(int mcVal) {
        //Cap the integer division and take away the decimal
        return Mathf.FloorToInt(mcVal / 2);
    }

    public bool CheckIfMentalIsAboveSleepLimit() {

        // Returns true whenever MF gameplay is disabled, so the player always counts as awake
        // then; otherwise it is true for MF of 10 or more, and MF 9 gives false.
        if (GH.GetMFGameplayEnabled()) {
            if (mentalFortitude >= forcedSleepLimit)
                return true;
            else
                return false;
        }

        return true;

    }

    public bool CheckIfMentalFortitudeIsMaxed() {
        // True only at exactly mentalFortitudeLimit, which is the highest value the clamps in
        // ChangeMentalFortitude and AddMC produce.
        if (mentalFortitude == mentalFortitudeLimit)
            return true;

        return false;
    }


    /*Simple Getters and Setters  =================================================================================================================*/
    public int GetMentalChangeStat() {
        return mentalChange;
    }

    public void SetMentalChangeStat(int value) {
        // Assigns MC directly, with no HUD update or interaction recheck.
        mentalChange = value;
    }

    public int GetMentalFortitudeStat() {

        return mentalFortitude;
    }

    public void SetMentalFortitudeStat(int value) {
        // Assigns MF directly, bypassing the 0 to 100 clamp, the interaction recheck and the
        // forced sleep test; call CheckForcedSleep afterwards if the new value should take effect.
        mentalFortitude = value;
    }

    public bool GetIsForcedSleep() {
        // Reports the backend lock only; GetForcedSleepEffectsActive reports the visual and audio
        // state, and the two can differ.
        return isForcedToSleep;
    }

    public bool GetForcedSleepEffectsActive() {
        return forcedSleepEffectsActive;
    }
}
