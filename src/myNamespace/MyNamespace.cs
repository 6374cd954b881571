using UnityEngine;

//The idea behind the different namespace files is they don't require any game objects and can just easily
//throw into any project for easier shuffling through items.

namespace myNamespace{
	public struct IntMenuSelections
	{
		public IntMenuItem[] MenuItems;
		
		public bool canTakeInteraction;
		
		/// <summary>
		/// MenuItems starts with numOfSelections null or default entries, and interaction is
		/// allowed from the start.
		/// </summary>
		public IntMenuSelections(int numOfSelections)
		{
			MenuItems = new IntMenuItem[numOfSelections];
			canTakeInteraction = true;
		}
	}

	public struct IntMenuItem
	{
		public InteractionType type;
		public bool canInteract;
	}

	// BLANK is the value of an empty menu slot, so it stays first; NONE fills the unused slots and
	// shares its value, so a menu ends there as it does at BLANK.
	public enum InteractionType {BLANK, NONE = BLANK, BACK, CONTINUE, MAIN_STAT,
		COMPUTER_PLAY_GAMES, COMPUTER_CHAT, SOFA_WATCH_TV, SOFA_NAP, BED_SLEEP, BED_RECOVER, BED_NAP,
		GO_TO_WORK, OPEN_DOOR, OPEN_LETTER, TOILET_USE, B_SINK_WASH_HANDS, B_SINK_BRUSH_TEETH, B_SINK_TAKE_PROZAC,
		BATHTUB_QUICK_SHOWER, BATHTUB_LONG_SHOWER, B_BE_BATHTUB, B_BE_BASIN,
		COUNTER_PREPARE_HALF_SANDWICH, COUNTER_PREPARE_SANDWICH, COUNTER_PREPARE_MEAL, COUNTER_CLEAN, FLOOR_CLEAN,
		K_SINK_WASH_DISHES, DISHES_FULL, FOOD_ON_TABLE, TABLE_EAT, TABLE_EAT_HALF_SANDWICH, TABLE_EAT_SANDWICH, TABLE_EAT_MEAL,
		TABLE_CLEAN, WINDOW_LOOK, WINDOW_CALL_DAD, KILL_SPIDER};

	// The days keep the values 0 to 6 in order: arrays are indexed by them and the week wraps after SUNDAY.
	public enum WeekDay {MONDAY = 0, TUESDAY = 1, WEDNESDAY = 2, THURSDAY = 3, FRIDAY = 4, SATURDAY = 5, SUNDAY = 6, NONE = 7, BEFORE_PRESENT = 8};

	public enum GameState {MAIN_MENU, START_GAME_HELP, GAME, PAUSE_MENU, CINEMATIC, DAY_TIME_COUNTER, WORKSPACE, KITCHEN_WINDOW};

	// The first value is the theme in force until reality is set.
	public enum Theme {NORMAL, REALITY};

	public enum EndingTypes {NONE = 0, GE_NORMAL, GE_REALITY, BE_REALITY, BE_ALT_END};

	public enum Weathers {CALM_CLEAR, RAIN};

	public enum WorkTimeStatus {NOT_LATE = 0, LATE, VERY_LATE};

	public enum PlayerDirection {NONE, UP, UP_RIGHT, RIGHT, RIGHT_DOWN, DOWN, DOWN_LEFT, LEFT, LEFT_UP};

	public enum AnimState_Normal {NONE, IDLE, WALK, UP, TEXT_TREE_IDLE, RESUME_FROM_TEXT_TREE,
		USE_COMPUTER, COMPUTER_CHAT_IDLE, COMPUTER_GAME_IDLE, COMPUTER_STARE_IDLE, EXIT_COMPUTER, COMPUTER_MIDDLE,
		BED_SLEEP, BED_MIDDLE, BED_FALL_ASLEEP, BED_LEAVE, BED_WAKE, USE_TV, EXIT_TV, USE_SOFA_NAP, FALL_ASLEEP_SOFA_NAP, EXIT_SOFA_NAP,
		USE_COUNTER, CARRY_FOOD, USE_TABLE, EXIT_TABLE, USE_SHOWER, SHOWER_MIDDLE, EXIT_SHOWER, USE_TOILET, EXIT_TOILET,
		USE_WASH_HANDS, EXIT_WASH_HANDS, USE_BRUSH_TEETH, EXIT_BRUSH_TEETH, GO_TO_SEV_BRUSH_TEETH, CLEAN_TABLE, CLEAN_COUNTER, WASH_DISHES,
		USE_PHONE, PHONE_IDLE_SAD, EXIT_PHONE, GE_OPEN_DOOR, BE_OPEN_LETTER, BE_IDLE, BE_IDLE_INPUT, BE_OPEN_DOOR, CONTINUE};

	public enum AnimState_Scared {NONE, IDLE, WALK, BACK_AWAY, UP, DOWN, LEFT, RIGHT};

	public enum AnimState_Sad {NONE, IDLE, WALK, UP, DOWN, LEFT, RIGHT};

	public enum AnimState_Event {NONE, FALL_BED, KILL_SPIDER, KILL_SPIDER_DO_KILL, WAKE_PANIC_DEMO, SLEEP_N, DROP_PLATE, CLEAN_PLATE,
		HOT_SHOWER_SEV_TWO, HOT_SHOWER_SEV_THREE, SAD_LEAVE_SHOWER, STAND_UP_LEAVE_SHOWER, RM_START_IDLE, RM_START_SEQ,
		RM_THROW_UP, RM_TAKE_PILL, RM_USE_BATHTUB_BE, RM_GET_IN_BATHTUB_BE, RM_TAKE_OVERDOSE_BE};

	public enum Musics {APARTMENT, OFFICE_GUITAR, CLEAR_SKIES, BE_PRE_BATHTUB, BE_BATHTUB, BE_MOVIE, BE_CREDITS,
		NM_THEME, NM_PAUSE, CALL_DAD, BE_LETTERSCENE_INTRO, BE_LETTERSCENE_LOOP};

	public enum Ambiences {NIGHT, OFFICE, RAIN, FEAR, DRIP, SAD, FLIES, DAY, GE_KIDS, GE_WINDOW, GE_SEQUENCE,
		BE_MOVE_TOWARDS_DOOR, BE_CHAR_INPUT, BE_ZOOM_OUT, BE_SOUND_STORY, DC_NERVOUS, KW_DAY, KW_RAIN};

	public enum EventDepressionType {NONE, DROP_PLATE, OVERSLEEP, THROW_UP, FALL_ASLEEP, APATHY, TAKE_PILL};

	public enum EventLonelinessType {NONE, DONT_EAT, HOT_SHOWER, AWAKE_AT_NIGHT, SOCIAL_MEDIA, PANIC_ATTACK, CUT_WRIST};

	public enum EventPhobiaType {NONE, SPAWN_SPIDER, MULTIPLE_OCC, HALLUCINATION, FEAR, LOSE_CONTROL, KILL_SPIDER, FLEE_THE_ROOM};

	public enum EventSeverityLevel {NONE, ONE, TWO, THREE, FOUR};

	// In the order of a window's sprite sheet: 0 night, 1 morning, 2 day.
	public enum WindowAnimState {NIGHT, MORNING, DAY};

	// A part's value is its row in the text tree; EXIT_TT ends the tree.
	public enum TextTreeParts {PART_0, PART_1, PART_2, PART_3, PART_4, PART_5, EXIT_TT};

	public enum PossibleTTChoice {CHOICE_ONE, CHOICE_TWO};
}

public class MyNamespace : MonoBehaviour {
	
	public static string[] interactionTextArray = {"Use Computer", "Go To Work", "Use Shower", "Prepare Food", "Eat", "Go To Sleep", "Clean Plate", "Wash Dishes"};
	
	#region Shuffles an array
	//Client call MyNamespace.Shuffle(array name);
	//Array must be a 1D array
	
	public static void Shuffle<T>(T[] array)
    {
		//Determine array count
        int i;
        int count = array.Length;
		//Then shuffle through all items
        for (i = 0; i < count; i++)
        {
            // Random.Range(0f, 1f) can return 1, which would give i + (count - i) = count and
            // index past the end, so the pick is capped at count-1; below 1 it stays in [i, count-1].
            // With count 5 and i 2, a roll of 0.5 gives 2 + 1 = 3.
            int rand = Mathf.Min(i + (int)(Random.Range(0f, 1f) * (count - i)), count - 1);
            T temp = array[rand];
            array[rand] = array[i];
            array[i] = temp;
        }
    }
	#endregion
	
}
