/*
 * Gathers the audio sources held by many VoiceRefCollection fields, set in the Inspector, into
 * arrays grouped by category, so that other code can pick a line by a category index and a clip
 * index. Everything happens once in Start: flat categories take a collection's VoiceCollection
 * array whole, and multi-part categories become jagged arrays with one row per collection.
 */
using UnityEngine;

public class VoiceRefRMHandler : MonoBehaviour {

    /// <summary>
    /// Every collection field below is dereferenced in Start, so any left unassigned throws there
    /// and stops the arrays that come after it from being filled.
    /// </summary>
    public VoiceRefCollection BE_Monologue;
    public VoiceRefCollection BE_WhiteVoiceReturns;
    public VoiceRefCollection Event_LostAppetite;
    public VoiceRefCollection Event_SitInShower;
    public VoiceRefCollection Event_TakePills;
    public VoiceRefCollection KW_Part1;
    public VoiceRefCollection KW_Part2;
    public VoiceRefCollection KW_Part3;
    public VoiceRefCollection KW_Part4;
    public VoiceRefCollection KW_Part5;
    public VoiceRefCollection Needs_Dirty;
    public VoiceRefCollection Needs_Hungry;
    public VoiceRefCollection Needs_Tired;
    public VoiceRefCollection Introduction_Sunday;
    public VoiceRefCollection Morning_Monday, Morning_Tuesday, Morning_Wednesday, Morning_Thursday, Morning_Friday, Morning_Saturday;
    public VoiceRefCollection Primary_Monday, Primary_Tuesday, Primary_Wednesday, Primary_Thursday, Primary_Friday;
    public VoiceRefCollection Short_Humming;
    public VoiceRefCollection Short_RoomJump;
    public VoiceRefCollection Short_TimeJump;
    public VoiceRefCollection TrashyRoom_Hallway;
    public VoiceRefCollection TrashyRoom_Kitchen;
    public VoiceRefCollection TrashyRoom_BathRoom;
    public VoiceRefCollection MF_High;
    public VoiceRefCollection MF_Low;

    /// <summary>
    /// The sized arrays that flat fields are given here are replaced in Start by the collection's
    /// own array, so their lengths last only until Start runs.
    /// </summary>
    public AudioSource[] BE_Monologue_Array = new AudioSource[16];
    public AudioSource[] BE_WhiteVoiceReturns_Array = new AudioSource[11];
    /// <summary>
    /// Jagged fields size only the outer array, and Start fills in the rows.
    /// </summary>
    public AudioSource[][] Event_Array = new AudioSource[3][]; 
    public AudioSource[][] KW_Array = new AudioSource[5][];
    public AudioSource[][] Needs_Array = new AudioSource[3][];
    public AudioSource[] Introduction_Array = new AudioSource[7];
    public AudioSource[][] Morning_Array = new AudioSource[7][];
    public AudioSource[][] Primary_Array = new AudioSource[5][];
    public AudioSource[] ShortHumming_Array = new AudioSource[3];
    public AudioSource[] ShortRoomJump_Array = new AudioSource[3];
    public AudioSource[] ShortTimeJump_Array = new AudioSource[3];
    public AudioSource[][] TrashyRoom_Array = new AudioSource[3][];
    public AudioSource[][] MF_Array = new AudioSource[2][]; 

    private void Start()
    {
        // Replaces the placeholder array, so later code sees whatever length the collection
        // supplies.
        BE_Monologue_Array = BE_Monologue.VoiceCollection;
        BE_WhiteVoiceReturns_Array = BE_WhiteVoiceReturns.VoiceCollection;

        // The row order differs from the field order: 0 is TakePills, 1 is SitInShower and 2 is
        // LostAppetite, so callers indexing Event_Array must use this mapping.
        Event_Array[0] = Event_TakePills.VoiceCollection;
        Event_Array[1] = Event_SitInShower.VoiceCollection;
        Event_Array[2] = Event_LostAppetite.VoiceCollection;

        KW_Array[0] = KW_Part1.VoiceCollection;
        KW_Array[1] = KW_Part2.VoiceCollection;
        KW_Array[2] = KW_Part3.VoiceCollection;
        KW_Array[3] = KW_Part4.VoiceCollection;
        KW_Array[4] = KW_Part5.VoiceCollection;

        Needs_Array[0] = Needs_Dirty.VoiceCollection;
        Needs_Array[1] = Needs_Hungry.VoiceCollection;
        Needs_Array[2] = Needs_Tired.VoiceCollection;

        Introduction_Array = Introduction_Sunday.VoiceCollection;

        // Rows 0 to 5 run from Monday to Saturday, and row 6 of the seven allocated is not
        // assigned here, so it stays null.
        Morning_Array[0] = Morning_Monday.VoiceCollection;
        Morning_Array[1] = Morning_Tuesday.VoiceCollection;
        Morning_Array[2] = Morning_Wednesday.VoiceCollection;
        Morning_Array[3] = Morning_Thursday.VoiceCollection;
        Morning_Array[4] = Morning_Friday.VoiceCollection;
        Morning_Array[5] = Morning_Saturday.VoiceCollection;

        Primary_Array[0] = Primary_Monday.VoiceCollection;
        Primary_Array[1] = Primary_Tuesday.VoiceCollection;
        Primary_Array[2] = Primary_Wednesday.VoiceCollection;
        Primary_Array[3] = Primary_Thursday.VoiceCollection;
        Primary_Array[4] = Primary_Friday.VoiceCollection;

        ShortHumming_Array = Short_Humming.VoiceCollection;
        ShortRoomJump_Array = Short_RoomJump.VoiceCollection;
        ShortTimeJump_Array = Short_TimeJump.VoiceCollection;

        // Rows map to Hallway, Kitchen and BathRoom, in that order.
        TrashyRoom_Array[0] = TrashyRoom_Hallway.VoiceCollection;
        TrashyRoom_Array[1] = TrashyRoom_Kitchen.VoiceCollection;
        TrashyRoom_Array[2] = TrashyRoom_BathRoom.VoiceCollection;

        // Row 0 holds MF_High and row 1 holds MF_Low.
        MF_Array[0] = MF_High.VoiceCollection;
        MF_Array[1] = MF_Low.VoiceCollection; 
    }
}
