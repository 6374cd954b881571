/*
 * Collects voice-over clips, held as AudioSource arrays inside scene-assigned VoiceRefCollection
 * components, into category arrays that other scripts read by index. Start runs once before the
 * component's first frame. For each category it either points a field at a collection's own array,
 * puts one collection's array into each outer slot, or cuts one collection into small groups of
 * one to three sources. UpdateFromRelationship later rewrites three slots across two of those
 * groups so that they hold the lines tied to the given person. It depends on Start having built
 * those groups first, and the groups it edits are fresh arrays, so the collections themselves are
 * never changed.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds one public VoiceRefCollection field per voice-over set, plus the public arrays built from
/// them. Because all of them are public, other scripts can read them and can also replace them
/// directly.
/// </summary>
public class VoiceRefHandler : MonoBehaviour {

	// Contains the voice-over reference collection objects
	public VoiceRefCollection Prim_GenNum1;
	public VoiceRefCollection Prim_GenNum2;
	public VoiceRefCollection Prim_GenNum3;
	public VoiceRefCollection Prim_GenNum4;
	public VoiceRefCollection Prim_GenNum5;

	public VoiceRefCollection Prim_DepNum1;
	public VoiceRefCollection Prim_DepNum2;
	public VoiceRefCollection Prim_DepNum3;

	public VoiceRefCollection Prim_PhobNum1;
	public VoiceRefCollection Prim_PhobNum2;
	public VoiceRefCollection Prim_PhobNum3;

	public VoiceRefCollection Prim_LoneNum1;
	public VoiceRefCollection Prim_LoneNum2;
	public VoiceRefCollection Prim_LoneNum3;

	public VoiceRefCollection Prim_CallDad;

	public VoiceRefCollection Morning_Monday;
	public VoiceRefCollection Morning_Tuesday;
	public VoiceRefCollection Morning_Wednesday;
	public VoiceRefCollection Morning_Thursday;
	public VoiceRefCollection Morning_Friday;
	public VoiceRefCollection Morning_Saturday;

	public VoiceRefCollection Introduction_Computer;
	public VoiceRefCollection Introduction_CookDinner;
	public VoiceRefCollection Introduction_Shower;

	public VoiceRefCollection RoomIntro_LivingRoom;
	public VoiceRefCollection RoomIntro_BathRoom;
	public VoiceRefCollection RoomIntro_Kitchen;
	public VoiceRefCollection RoomIntro_Hallway;

	public VoiceRefCollection Phone_Will;
	public VoiceRefCollection Phone_Jenny;
	public VoiceRefCollection Phone_Amy;

	public VoiceRefCollection Needs_Hungry;
	public VoiceRefCollection Needs_Tired;
	public VoiceRefCollection Needs_Dirty;

	public VoiceRefCollection Events_DropPlate;

	public VoiceRefCollection WorkLate_General;
	public VoiceRefCollection WorkLate_Spec_Chat;
	public VoiceRefCollection WorkLate_Spec_Eat;
	public VoiceRefCollection WorkLate_Spec_Games;
	public VoiceRefCollection WorkLate_Spec_PrepareFood;
	public VoiceRefCollection WorkLate_Spec_Shower;
	public VoiceRefCollection WorkLate_Spec_Sleep;
	public VoiceRefCollection WorkLate_Spec_WatchTV;
	public VoiceRefCollection WorkLate_Spec_WindowLook;

	public VoiceRefCollection NightlyThoughts_DC1_C1;
	public VoiceRefCollection NightlyThoughts_DC1_C2;

	public VoiceRefCollection NightlyThoughts_DC2_C1;
	public VoiceRefCollection NightlyThoughts_DC2_C2;

	public VoiceRefCollection NightlyThoughts_DC3_C1;
	public VoiceRefCollection NightlyThoughts_DC3_C2;

	public VoiceRefCollection NightlyThoughts_DC4_C1;
	public VoiceRefCollection NightlyThoughts_DC4_C2;

	public VoiceRefCollection NightlyThoughts_DC5_C1;
	public VoiceRefCollection NightlyThoughts_DC5_C2;

	public VoiceRefCollection NightlyThoughts_DCThu_C1;
	public VoiceRefCollection NightlyThoughts_DCThu_C2;

	public VoiceRefCollection NightlyThoughts_DCFri_C1;
	public VoiceRefCollection NightlyThoughts_DCFri_C2;

	public VoiceRefCollection NightlyThoughts_DCMon;

	public VoiceRefCollection KW_Indiv_Blue_Day;
	public VoiceRefCollection KW_Indiv_Blue_Night;

	public VoiceRefCollection KW_Indiv_Green_Day;
	public VoiceRefCollection KW_Indiv_Green_Night;

	public VoiceRefCollection KW_Indiv_Orange_Day;
	public VoiceRefCollection KW_Indiv_Orange_Night;

	public VoiceRefCollection KW_Indiv_Pink_Num1;
	public VoiceRefCollection KW_Indiv_Pink_Num2;

	public VoiceRefCollection KW_Indiv_Red_Clear;
	public VoiceRefCollection KW_Indiv_Red_Rain;

	public VoiceRefCollection KW_Time_Day_LotsOfPeople;
	public VoiceRefCollection KW_Time_Day_NotWorking;

	public VoiceRefCollection KW_Time_Morning_LotsOfPeople;
	public VoiceRefCollection KW_Time_Morning_NoPeople;

	public VoiceRefCollection KW_Time_Night_Exhausted;
	public VoiceRefCollection KW_Time_Night_NoPeople;

	public VoiceRefCollection KW_Time_Rain_Morning;
	public VoiceRefCollection KW_Time_Rain_Night;

	public VoiceRefCollection WorkVeryLate_Zero_Num1;
	public VoiceRefCollection WorkVeryLate_Zero_Num2;
	public VoiceRefCollection WorkVeryLate_Zero_Num3;
	public VoiceRefCollection WorkVeryLate_Zero_Num4;

	public VoiceRefCollection WorkVeryLate_One_Num1;
	public VoiceRefCollection WorkVeryLate_One_Num2;
	public VoiceRefCollection WorkVeryLate_One_Num3;
	public VoiceRefCollection WorkVeryLate_One_Num4;

	public VoiceRefCollection WorkVeryLate_Two_Num1;
	public VoiceRefCollection WorkVeryLate_Two_Num2;
	public VoiceRefCollection WorkVeryLate_Two_Num3;
	public VoiceRefCollection WorkVeryLate_Two_Num4;

	public VoiceRefCollection WorkVeryLate_Three_Num1;
	public VoiceRefCollection WorkVeryLate_Three_Num2;
	public VoiceRefCollection WorkVeryLate_Three_Num3;
	public VoiceRefCollection WorkVeryLate_Three_Num4;

	public VoiceRefCollection WorkVeryLate_Four_Num1;
	public VoiceRefCollection WorkVeryLate_Four_Num2;
	public VoiceRefCollection WorkVeryLate_Four_Num3;
	public VoiceRefCollection WorkVeryLate_Four_Num4;

	public VoiceRefCollection Hospital_Forced_Thu;
	public VoiceRefCollection Hospital_Forced_Fri;
	public VoiceRefCollection Hospital_Returned;
	public VoiceRefCollection Hospital_Exhausted;
	public VoiceRefCollection Hospital_Starved;

	public VoiceRefCollection MF_High;
	public VoiceRefCollection MF_Intro_DC;
	public VoiceRefCollection MF_Intro_Dirty;
	public VoiceRefCollection MF_Intro_Exhausted;
	public VoiceRefCollection MF_Intro_Starved;
	public VoiceRefCollection MF_Intro_Sunday;
	public VoiceRefCollection MF_Intro_TT;
	public VoiceRefCollection MF_Low_Num1;
	public VoiceRefCollection MF_Low_Num2;
	public VoiceRefCollection MF_TruePurpose;
	
	// Arrays of audio sources from the same type/category to be accessed by other scripts
	public AudioSource[][] Prim_General_Array = new AudioSource[4][];
	/// <summary>
	/// In the jagged arrays the outer index selects one collection or group. The outer sizes set
	/// here are fixed, and Start writes by index, so an outer size smaller than the number of slots
	/// Start assigns would throw IndexOutOfRangeException.
	/// </summary>
	public AudioSource[][] Prim_Depression_Array = new AudioSource[3][];
	public AudioSource[][] Prim_Phobia_Array = new AudioSource[3][];
	public AudioSource[][] Prim_Loneliness_Array = new AudioSource[3][];
	/// <summary>
	/// Start replaces this 11-element array with Prim_CallDad's own array. The length a caller sees
	/// after Start is therefore whatever that collection holds.
	/// </summary>
	public AudioSource[] Prim_CallDad_Array = new AudioSource[11];

	/// <summary>
	/// Start fills slots 0 to 5, Monday to Saturday. Slot 6 is not assigned in this class and stays
	/// null.
	/// </summary>
	public AudioSource[][] Morning_Array = new AudioSource[7][];

	public AudioSource[][] Introduction_Array = new AudioSource[3][];

	public AudioSource[][] RoomIntro_Array = new AudioSource[4][];

	public AudioSource[][] PhoneCall_Array = new AudioSource[3][];

	/// <summary>
	/// Like Prim_CallDad_Array, the one-dimensional fields in this class are replaced in Start by a
	/// collection's array. The sizes written here only matter before Start runs.
	/// </summary>
	public AudioSource[] Needs_Hungry_Array = new AudioSource[5];
	/// <summary>
	/// The outer size of 5 matches the five groups that Start cuts from Needs_Tired.
	/// </summary>
	public AudioSource[][] Needs_Tired_Array = new AudioSource[5][];
	public AudioSource[] Needs_Dirty_Array = new AudioSource[5];

	public AudioSource[] Events_DropPlate_Array = new AudioSource[2];

	/// <summary>
	/// Every WorkLate array gets new inner arrays in Start, copied entry by entry from its
	/// collection, rather than the collection's array itself.
	/// </summary>
	public AudioSource[][] WorkLate_General_Array = new AudioSource[5][];
	public AudioSource[][] WorkLate_Chat_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_Eat_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_Games_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_PrepareFood_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_Shower_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_Sleep_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_WatchTV_Array = new AudioSource[3][];
	public AudioSource[][] WorkLate_WindowLook_Array = new AudioSource[3][];

	public AudioSource[][] NightlyThoughts_DC1_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DC2_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DC3_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DC4_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DC5_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DCThu_Array = new AudioSource[2][];
	public AudioSource[][] NightlyThoughts_DCFri_Array = new AudioSource[2][];
	/// <summary>
	/// Left unallocated, so it is null until Start points it at NightlyThoughts_DCMon's array.
	/// </summary>
	public AudioSource[] NightlyThoughts_DCMon_Array;

	public AudioSource[][] KW_Indiv_Blue_Array = new AudioSource[2][];
	public AudioSource[][] KW_Indiv_Green_Array = new AudioSource[2][];
	public AudioSource[][] KW_Indiv_Orange_Array = new AudioSource[2][];
	public AudioSource[][] KW_Indiv_Pink_Array = new AudioSource[2][];
	public AudioSource[][] KW_Indiv_Red_Array = new AudioSource[2][];
	public AudioSource[][] KW_Time_Day_Array = new AudioSource[2][];
	public AudioSource[][] KW_Time_Morning_Array = new AudioSource[2][];
	public AudioSource[][] KW_Time_Night_Array = new AudioSource[2][];
	public AudioSource[][] KW_Time_Rain_Array = new AudioSource[2][];

	/// <summary>
	/// Four slots per tier, matching the Num1 to Num4 collections of each tier.
	/// </summary>
	public AudioSource[][] WorkVeryLate_Zero_Array = new AudioSource[4][];
	public AudioSource[][] WorkVeryLate_One_Array = new AudioSource[4][];
	public AudioSource[][] WorkVeryLate_Two_Array = new AudioSource[4][];
	public AudioSource[][] WorkVeryLate_Three_Array = new AudioSource[4][];
	public AudioSource[][] WorkVeryLate_Four_Array = new AudioSource[4][];

	public AudioSource[][] Hospital_Forced_Array = new AudioSource[2][];
	public AudioSource[] Hospital_Returned_Array = new AudioSource[3];
    public AudioSource[][] Hospital_Warnings_Array = new AudioSource[2][];

	public AudioSource[] MF_High_Array = new AudioSource[3];
	/// <summary>
	/// Six slots, one per MF_Intro collection; Start fills them in its own order rather than in
	/// field order.
	/// </summary>
	public AudioSource[][] MF_Introduction_Array = new AudioSource[6][];
	public AudioSource[][] MF_Low_Array = new AudioSource[2][];
	public AudioSource[] MF_TruePurpose_Array = new AudioSource[8];

	/// <summary>
	/// Defaults to 1f, the top of Unity's 0 to 1 AudioSource volume scale. It is a serialized
	/// public field, so a value saved in the inspector replaces this default.
	/// </summary>
	public float VoiceMaxVolume = 1f;
	

	// Use this for initialization
	void Start () {
		#region AUDIO SOURCE (ELEMENT ARRAY) ASSIGNMENT
			#region PRIMERS
				// Slots 0 to 3 take GenNum1, GenNum3, GenNum4 and GenNum5, in that order. An outer
				// index therefore does not match the number in the field name: for example, index
				// 1 is GenNum3.
				Prim_General_Array[0] = Prim_GenNum1.VoiceCollection;
				Prim_General_Array[1] = Prim_GenNum3.VoiceCollection;
				Prim_General_Array[2] = Prim_GenNum4.VoiceCollection;
				Prim_General_Array[3] = Prim_GenNum5.VoiceCollection;
				
				Prim_Depression_Array[0] = Prim_DepNum1.VoiceCollection;
				Prim_Depression_Array[1] = Prim_DepNum2.VoiceCollection;
				Prim_Depression_Array[2] = Prim_DepNum3.VoiceCollection;
			
				Prim_Phobia_Array[0] = Prim_PhobNum1.VoiceCollection;
				Prim_Phobia_Array[1] = Prim_PhobNum2.VoiceCollection;
				Prim_Phobia_Array[2] = Prim_PhobNum3.VoiceCollection;

				Prim_Loneliness_Array[0] = Prim_LoneNum1.VoiceCollection;
				Prim_Loneliness_Array[1] = Prim_LoneNum2.VoiceCollection;
				Prim_Loneliness_Array[2] = Prim_LoneNum3.VoiceCollection;

				// This copies only the array reference, since arrays are reference types. A write
				// made through either Prim_CallDad_Array or Prim_CallDad.VoiceCollection is seen
				// through both.
				Prim_CallDad_Array = Prim_CallDad.VoiceCollection;
			#endregion

			#region MORNING
				// Days map to slots in order: Monday is 0 and Saturday is 5.
				Morning_Array[0] = Morning_Monday.VoiceCollection;
				Morning_Array[1] = Morning_Tuesday.VoiceCollection;
				Morning_Array[2] = Morning_Wednesday.VoiceCollection;
				Morning_Array[3] = Morning_Thursday.VoiceCollection;
				Morning_Array[4] = Morning_Friday.VoiceCollection;
				Morning_Array[5] = Morning_Saturday.VoiceCollection;
			#endregion
			
			#region INTRODUCTION
				Introduction_Array[0] = Introduction_Computer.VoiceCollection;
				Introduction_Array[1] = Introduction_CookDinner.VoiceCollection;
				Introduction_Array[2] = Introduction_Shower.VoiceCollection;
			#endregion

			#region ROOM INTROS
				// Slot order is living room 0, bathroom 1, kitchen 2 and hallway 3.
				RoomIntro_Array[0] = RoomIntro_LivingRoom.VoiceCollection;
				RoomIntro_Array[1] = RoomIntro_BathRoom.VoiceCollection;
				RoomIntro_Array[2] = RoomIntro_Kitchen.VoiceCollection;
				RoomIntro_Array[3] = RoomIntro_Hallway.VoiceCollection;
			#endregion
			
			#region PHONE CALL
				// Slot order is Will 0, Jenny 1 and Amy 2.
				PhoneCall_Array[0] = Phone_Will.VoiceCollection;
				PhoneCall_Array[1] = Phone_Jenny.VoiceCollection;
				PhoneCall_Array[2] = Phone_Amy.VoiceCollection;
			#endregion

			#region NEEDS
				// Hungry and Dirty keep the collection's flat array, while Tired is split into
				// groups below.
				Needs_Hungry_Array = Needs_Hungry.VoiceCollection;
				
				// Needs_Tired.VoiceCollection is cut by position into five groups: [0], [1],
				// [2,3], [4,5] and [6,7]. The collection needs at least eight entries, or reading
				// index 7 throws IndexOutOfRangeException; any entries past 7 are not copied. Each
				// group is a new array, so later writes to a group do not reach the collection.
				Needs_Tired_Array[0] = new AudioSource[1];
				Needs_Tired_Array[0][0] = Needs_Tired.VoiceCollection[0];
				
				Needs_Tired_Array[1] = new AudioSource[1];
				Needs_Tired_Array[1][0] = Needs_Tired.VoiceCollection[1];
				
				Needs_Tired_Array[2] = new AudioSource[2];
				Needs_Tired_Array[2][0] = Needs_Tired.VoiceCollection[2];
				Needs_Tired_Array[2][1] = Needs_Tired.VoiceCollection[3];
				
				Needs_Tired_Array[3] = new AudioSource[2];
				Needs_Tired_Array[3][0] = Needs_Tired.VoiceCollection[4];
				Needs_Tired_Array[3][1] = Needs_Tired.VoiceCollection[5];
				
				Needs_Tired_Array[4] = new AudioSource[2];
				Needs_Tired_Array[4][0] = Needs_Tired.VoiceCollection[6];
				Needs_Tired_Array[4][1] = Needs_Tired.VoiceCollection[7];

				Needs_Dirty_Array = Needs_Dirty.VoiceCollection;
			#endregion

			#region EVENTS
				Events_DropPlate_Array = Events_DropPlate.VoiceCollection;
			#endregion

			#region WORK LATE
				// Groups are taken from WorkLate_General.VoiceCollection as [0,1], [2] and [3,6],
				// followed by entry 7 at the head of group 3 and entry 8 at the head of group 4.
				// Reading entry 8 means the collection needs at least nine entries. Entries 3, 4
				// and 5 are the three choices UpdateFromRelationship swaps into slot [2][0], which
				// starts at entry 3.
				WorkLate_General_Array[0] = new AudioSource[2];
				WorkLate_General_Array[0][0] = WorkLate_General.VoiceCollection[0];
				WorkLate_General_Array[0][1] = WorkLate_General.VoiceCollection[1];

				WorkLate_General_Array[1] = new AudioSource[1];
				WorkLate_General_Array[1][0] = WorkLate_General.VoiceCollection[2];

				WorkLate_General_Array[2] = new AudioSource[2];
				WorkLate_General_Array[2][0] = WorkLate_General.VoiceCollection[3];
				WorkLate_General_Array[2][1] = WorkLate_General.VoiceCollection[6];

				WorkLate_General_Array[3] = new AudioSource[2];
				WorkLate_General_Array[3][0] = WorkLate_General.VoiceCollection[7];

				WorkLate_General_Array[4] = new AudioSource[2];
				WorkLate_General_Array[4][0] = WorkLate_General.VoiceCollection[8];
				


				// Chat groups are [0], [1,2] and [3], so the collection needs at least four
				// entries.
				WorkLate_Chat_Array[0] = new AudioSource[1];
				WorkLate_Chat_Array[0][0] = WorkLate_Spec_Chat.VoiceCollection[0];

				WorkLate_Chat_Array[1] = new AudioSource[2];
				WorkLate_Chat_Array[1][0] = WorkLate_Spec_Chat.VoiceCollection[1];
				WorkLate_Chat_Array[1][1] = WorkLate_Spec_Chat.VoiceCollection[2];

				WorkLate_Chat_Array[2] = new AudioSource[1];
				WorkLate_Chat_Array[2][0] = WorkLate_Spec_Chat.VoiceCollection[3];



				// Eat groups are [0,1], [2] and [3].
				WorkLate_Eat_Array[0] = new AudioSource[2];
				WorkLate_Eat_Array[0][0] = WorkLate_Spec_Eat.VoiceCollection[0];
				WorkLate_Eat_Array[0][1] = WorkLate_Spec_Eat.VoiceCollection[1];

				WorkLate_Eat_Array[1] = new AudioSource[1];
				WorkLate_Eat_Array[1][0] = WorkLate_Spec_Eat.VoiceCollection[2];

				WorkLate_Eat_Array[2] = new AudioSource[1];
				WorkLate_Eat_Array[2][0] = WorkLate_Spec_Eat.VoiceCollection[3];



				// Games takes one entry per group, entries 0 to 2.
				WorkLate_Games_Array[0] = new AudioSource[1];
				WorkLate_Games_Array[0][0] = WorkLate_Spec_Games.VoiceCollection[0];

				WorkLate_Games_Array[1] = new AudioSource[1];
				WorkLate_Games_Array[1][0] = WorkLate_Spec_Games.VoiceCollection[1];

				WorkLate_Games_Array[2] = new AudioSource[1];
				WorkLate_Games_Array[2][0] = WorkLate_Spec_Games.VoiceCollection[2];
				


				// PrepareFood uses the same shape as Eat: [0,1], [2] and [3].
				WorkLate_PrepareFood_Array[0] = new AudioSource[2];
				WorkLate_PrepareFood_Array[0][0] = WorkLate_Spec_PrepareFood.VoiceCollection[0];
				WorkLate_PrepareFood_Array[0][1] = WorkLate_Spec_PrepareFood.VoiceCollection[1];

				WorkLate_PrepareFood_Array[1] = new AudioSource[1];
				WorkLate_PrepareFood_Array[1][0] = WorkLate_Spec_PrepareFood.VoiceCollection[2];

				WorkLate_PrepareFood_Array[2] = new AudioSource[1];
				WorkLate_PrepareFood_Array[2][0] = WorkLate_Spec_PrepareFood.VoiceCollection[3];



				// Shower groups are [0], [1] and [2,3]; the pair comes last, unlike Eat and
				// PrepareFood.
				WorkLate_Shower_Array[0] = new AudioSource[1];
				WorkLate_Shower_Array[0][0] = WorkLate_Spec_Shower.VoiceCollection[0];

				WorkLate_Shower_Array[1] = new AudioSource[1];
				WorkLate_Shower_Array[1][0] = WorkLate_Spec_Shower.VoiceCollection[1];

				WorkLate_Shower_Array[2] = new AudioSource[2];
				WorkLate_Shower_Array[2][0] = WorkLate_Spec_Shower.VoiceCollection[2];
				WorkLate_Shower_Array[2][1] = WorkLate_Spec_Shower.VoiceCollection[3];



				// Sleep, WatchTV and WindowLook below each take one entry per group, entries 0 to
				// 2.
				WorkLate_Sleep_Array[0] = new AudioSource[1];
				WorkLate_Sleep_Array[0][0] = WorkLate_Spec_Sleep.VoiceCollection[0];

				WorkLate_Sleep_Array[1] = new AudioSource[1];
				WorkLate_Sleep_Array[1][0] = WorkLate_Spec_Sleep.VoiceCollection[1];

				WorkLate_Sleep_Array[2] = new AudioSource[1];
				WorkLate_Sleep_Array[2][0] = WorkLate_Spec_Sleep.VoiceCollection[2];



				WorkLate_WatchTV_Array[0] = new AudioSource[1];
				WorkLate_WatchTV_Array[0][0] = WorkLate_Spec_WatchTV.VoiceCollection[0];

				WorkLate_WatchTV_Array[1] = new AudioSource[1];
				WorkLate_WatchTV_Array[1][0] = WorkLate_Spec_WatchTV.VoiceCollection[1];

				WorkLate_WatchTV_Array[2] = new AudioSource[1];
				WorkLate_WatchTV_Array[2][0] = WorkLate_Spec_WatchTV.VoiceCollection[2];



				WorkLate_WindowLook_Array[0] = new AudioSource[1];
				WorkLate_WindowLook_Array[0][0] = WorkLate_Spec_WindowLook.VoiceCollection[0];

				WorkLate_WindowLook_Array[1] = new AudioSource[1];
				WorkLate_WindowLook_Array[1][0] = WorkLate_Spec_WindowLook.VoiceCollection[1];

				WorkLate_WindowLook_Array[2] = new AudioSource[1];
				WorkLate_WindowLook_Array[2][0] = WorkLate_Spec_WindowLook.VoiceCollection[2];
			#endregion

			#region NIGHTLY THOUGHTS
				// Each night pairs its C1 collection at slot 0 with its C2 collection at slot 1.
				// Both are held by reference.
				NightlyThoughts_DC1_Array[0] = NightlyThoughts_DC1_C1.VoiceCollection;
				NightlyThoughts_DC1_Array[1] = NightlyThoughts_DC1_C2.VoiceCollection;

				NightlyThoughts_DC2_Array[0] = NightlyThoughts_DC2_C1.VoiceCollection;
				NightlyThoughts_DC2_Array[1] = NightlyThoughts_DC2_C2.VoiceCollection;

				NightlyThoughts_DC3_Array[0] = NightlyThoughts_DC3_C1.VoiceCollection;
				NightlyThoughts_DC3_Array[1] = NightlyThoughts_DC3_C2.VoiceCollection;

				NightlyThoughts_DC4_Array[0] = NightlyThoughts_DC4_C1.VoiceCollection;
				NightlyThoughts_DC4_Array[1] = NightlyThoughts_DC4_C2.VoiceCollection;

				NightlyThoughts_DC5_Array[0] = NightlyThoughts_DC5_C1.VoiceCollection;
				NightlyThoughts_DC5_Array[1] = NightlyThoughts_DC5_C2.VoiceCollection;

				NightlyThoughts_DCThu_Array[0] = NightlyThoughts_DCThu_C1.VoiceCollection;
				NightlyThoughts_DCThu_Array[1] = NightlyThoughts_DCThu_C2.VoiceCollection;

				NightlyThoughts_DCFri_Array[0] = NightlyThoughts_DCFri_C1.VoiceCollection;
				NightlyThoughts_DCFri_Array[1] = NightlyThoughts_DCFri_C2.VoiceCollection;

				// The DCMon set has a single collection, so it stays flat instead of being paired.
				NightlyThoughts_DCMon_Array = NightlyThoughts_DCMon.VoiceCollection;
			#endregion

			#region Key Words
				// Each key-word array pairs two collections. Blue, Green and Orange pair Day and
				// Night, Pink pairs Num1 and Num2, Red pairs Clear and Rain, and each time
				// category pairs two variants.
				KW_Indiv_Blue_Array[0] = KW_Indiv_Blue_Day.VoiceCollection;
				KW_Indiv_Blue_Array[1] = KW_Indiv_Blue_Night.VoiceCollection;

				KW_Indiv_Green_Array[0] = KW_Indiv_Green_Day.VoiceCollection;
				KW_Indiv_Green_Array[1] = KW_Indiv_Green_Night.VoiceCollection;

				KW_Indiv_Orange_Array[0] = KW_Indiv_Orange_Day.VoiceCollection;
				KW_Indiv_Orange_Array[1] = KW_Indiv_Orange_Night.VoiceCollection;

				KW_Indiv_Pink_Array[0] = KW_Indiv_Pink_Num1.VoiceCollection;
				KW_Indiv_Pink_Array[1] = KW_Indiv_Pink_Num2.VoiceCollection;

				KW_Indiv_Red_Array[0] = KW_Indiv_Red_Clear.VoiceCollection;
				KW_Indiv_Red_Array[1] = KW_Indiv_Red_Rain.VoiceCollection;

				KW_Time_Day_Array[0] = KW_Time_Day_LotsOfPeople.VoiceCollection;
				KW_Time_Day_Array[1] = KW_Time_Day_NotWorking.VoiceCollection;

				KW_Time_Morning_Array[0] = KW_Time_Morning_LotsOfPeople.VoiceCollection;
				KW_Time_Morning_Array[1] = KW_Time_Morning_NoPeople.VoiceCollection;

				KW_Time_Night_Array[0] = KW_Time_Night_Exhausted.VoiceCollection;
				KW_Time_Night_Array[1] = KW_Time_Night_NoPeople.VoiceCollection;

				KW_Time_Rain_Array[0] = KW_Time_Rain_Morning.VoiceCollection;
				KW_Time_Rain_Array[1] = KW_Time_Rain_Night.VoiceCollection;
			#endregion

			#region WORK VERY LATE
				// In every tier, Num1 to Num4 fill slots 0 to 3 by reference.
				WorkVeryLate_Zero_Array[0] = WorkVeryLate_Zero_Num1.VoiceCollection;
				WorkVeryLate_Zero_Array[1] = WorkVeryLate_Zero_Num2.VoiceCollection;
				WorkVeryLate_Zero_Array[2] = WorkVeryLate_Zero_Num3.VoiceCollection;
				WorkVeryLate_Zero_Array[3] = WorkVeryLate_Zero_Num4.VoiceCollection;

				WorkVeryLate_One_Array[0] = WorkVeryLate_One_Num1.VoiceCollection;
				WorkVeryLate_One_Array[1] = WorkVeryLate_One_Num2.VoiceCollection;
				WorkVeryLate_One_Array[2] = WorkVeryLate_One_Num3.VoiceCollection;
				WorkVeryLate_One_Array[3] = WorkVeryLate_One_Num4.VoiceCollection;

				WorkVeryLate_Two_Array[0] = WorkVeryLate_Two_Num1.VoiceCollection;
				WorkVeryLate_Two_Array[1] = WorkVeryLate_Two_Num2.VoiceCollection;
				WorkVeryLate_Two_Array[2] = WorkVeryLate_Two_Num3.VoiceCollection;
				WorkVeryLate_Two_Array[3] = WorkVeryLate_Two_Num4.VoiceCollection;


				// Three is the only tier with a rebuilt slot. Slots 0, 2 and 3 reference their
				// collections, while slot 1 is a new three-element array. Because of that,
				// UpdateFromRelationship's writes to slot 1 leave WorkVeryLate_Three_Num2's own
				// array unchanged.
				WorkVeryLate_Three_Array[0] = WorkVeryLate_Three_Num1.VoiceCollection;
				
				// Slot 1 defaults to entries 0, 1 and 5 of Num2. UpdateFromRelationship changes
				// its last two entries to 2 and 6, 3 and 7, or 4 and 8, so Num2 must hold at least
				// nine entries once the update runs with WILL.
				WorkVeryLate_Three_Array[1] = new AudioSource[3];
				WorkVeryLate_Three_Array[1][0] = WorkVeryLate_Three_Num2.VoiceCollection[0];
				WorkVeryLate_Three_Array[1][1] = WorkVeryLate_Three_Num2.VoiceCollection[1];
				WorkVeryLate_Three_Array[1][2] = WorkVeryLate_Three_Num2.VoiceCollection[5];	// this one changes to Amy,Jenny, or Will

				WorkVeryLate_Three_Array[2] = WorkVeryLate_Three_Num3.VoiceCollection;
				WorkVeryLate_Three_Array[3] = WorkVeryLate_Three_Num4.VoiceCollection;


				WorkVeryLate_Four_Array[0] = WorkVeryLate_Four_Num1.VoiceCollection;
				WorkVeryLate_Four_Array[1] = WorkVeryLate_Four_Num2.VoiceCollection;
				WorkVeryLate_Four_Array[2] = WorkVeryLate_Four_Num3.VoiceCollection;
				WorkVeryLate_Four_Array[3] = WorkVeryLate_Four_Num4.VoiceCollection;
			#endregion

			#region Hospital
				// Thursday goes in slot 0 and Friday in slot 1.
				Hospital_Forced_Array[0] = Hospital_Forced_Thu.VoiceCollection;
				Hospital_Forced_Array[1] = Hospital_Forced_Fri.VoiceCollection;

				Hospital_Returned_Array = Hospital_Returned.VoiceCollection;

				// Exhausted goes in slot 0 and Starved in slot 1.
				Hospital_Warnings_Array[0] = Hospital_Exhausted.VoiceCollection;
                Hospital_Warnings_Array[1] = Hospital_Starved.VoiceCollection;
            #endregion

            #region MASTER FILE
            MF_High_Array = MF_High.VoiceCollection;

			// The fill order is Sunday, Starved, Exhausted, Dirty, TT and DC, at slots 0 to 5;
			// callers must index by this order, not by field order.
			MF_Introduction_Array[0] = MF_Intro_Sunday.VoiceCollection;
			MF_Introduction_Array[1] = MF_Intro_Starved.VoiceCollection;
			MF_Introduction_Array[2] = MF_Intro_Exhausted.VoiceCollection;
			MF_Introduction_Array[3] = MF_Intro_Dirty.VoiceCollection;
			MF_Introduction_Array[4] = MF_Intro_TT.VoiceCollection;
			MF_Introduction_Array[5] = MF_Intro_DC.VoiceCollection;

			MF_Low_Array[0] = MF_Low_Num1.VoiceCollection;
			MF_Low_Array[1] = MF_Low_Num2.VoiceCollection;

			MF_TruePurpose_Array = MF_TruePurpose.VoiceCollection;
			#endregion
		#endregion
	}

	/// <summary>
	/// Rewrites the person-specific slots that Start built: WorkLate_General_Array[2][0], plus
	/// WorkVeryLate_Three_Array[1][1] and [1][2]. It must run after Start, because before it those
	/// inner arrays are null and the first write throws NullReferenceException. If Start ran
	/// afterwards it would rebuild both groups and restore the defaults. Every case writes the same
	/// three slots, so a call with another person fully replaces the earlier choice.
	/// </summary>
	public void UpdateFromRelationship(RelationshipHandler.Relationships person)
	{
		switch (person)
		{
			case RelationshipHandler.Relationships.AMY:

				// With AMY, entry 5 is chosen, so group 2 becomes entries [5,6] of
				// WorkLate_General instead of Start's [3,6].
				WorkLate_General_Array[2][0] = WorkLate_General.VoiceCollection[5];

				// also used in some conversations
				WorkVeryLate_Three_Array[1][1] = WorkVeryLate_Three_Num2.VoiceCollection[2];
				// With AMY, slot 1 of the Three tier becomes entries [0,2,6] of Num2.
				WorkVeryLate_Three_Array[1][2] = WorkVeryLate_Three_Num2.VoiceCollection[6];
				break;

			case RelationshipHandler.Relationships.JENNY:

				// JENNY picks entry 3, the same one Start chose, so group 2 stays [3,6]. The Three
				// tier still changes, to entries [0,3,7].
				WorkLate_General_Array[2][0] = WorkLate_General.VoiceCollection[3];

				// also used in some conversations
				WorkVeryLate_Three_Array[1][1] = WorkVeryLate_Three_Num2.VoiceCollection[3];
				WorkVeryLate_Three_Array[1][2] = WorkVeryLate_Three_Num2.VoiceCollection[7];
				break;

			case RelationshipHandler.Relationships.WILL:

				// With WILL, group 2 becomes entries [4,6] and the Three tier becomes entries
				// [0,4,8]; entry 8 is the highest index either collection is read at.
				WorkLate_General_Array[2][0] = WorkLate_General.VoiceCollection[4];
				
				// also used in some conversations
				WorkVeryLate_Three_Array[1][1] = WorkVeryLate_Three_Num2.VoiceCollection[4];
				WorkVeryLate_Three_Array[1][2] = WorkVeryLate_Three_Num2.VoiceCollection[8];
				break;
			
			// Any other value logs the value it received and leaves all three slots as they were.
			default:

				Debug.Log("Unknown person received when updating Voices based on current main relationship. Received: " + person);
				break;
		}
	}
}
