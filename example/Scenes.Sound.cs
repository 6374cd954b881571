// Builds the "Game" scene's SoundHandler: its music, ambience, voice and SFX collections of blank audio sources.
using UnityEngine;

public static partial class Scenes
{
    // Lengths are the slots the code reads (SoundHandler/SFXHandler Awake, VoiceRefHandler Start,
    // NarrationTextHandler); every other voice collection holds a clip for each line of its
    // narration: two.
    static void BuildSoundHandler()
    {
        // The root object has no parent, so it sits at the top of the scene. Each collection built
        // below hangs under it, either directly or through the three handler children, because
        // every builder passes this transform on as the parent.
        GameObject soundGO = new GameObject("SoundHandler");
        Transform t = soundGO.transform;
        SoundHandler sound = soundGO.AddComponent<SoundHandler>();

        // Each Music call makes one child named by its string. That child holds a
        // MusicRefCollection and that many looping sources with 2-second blank clips. Here the
        // count is four, so the array has slots 0 to 3 and any index of 4 or more would be out of
        // range.
        sound.NM_A_Music_EarlyWeek_Col = Music(t, "NM_A_Music_EarlyWeek", 4);
        sound.NM_A_Music_LateWeek_Col = Music(t, "NM_A_Music_LateWeek", 3);
        sound.RM_A_Music_EarlyWeek_Col = Music(t, "RM_A_Music_EarlyWeek", 4);
        sound.RM_A_Music_LateWeek_Col = Music(t, "RM_A_Music_LateWeek", 2);
        sound.NM_CallDad_Music_Col = Music(t, "NM_CallDad_Music", 3);
        sound.WS_Music_Col = Music(t, "WS_Music", 1);
        sound.Endings_Music_Col = Music(t, "Endings_Music", 5);
        sound.BE_LetterScene_Music_Col = Music(t, "BE_LetterScene_Music", 2);
        sound.Menues_Music_Col = Music(t, "Menues_Music", 2);

        // SoundHandler seeks SadAmb to 5-6 s and the office ambiences to 5-29 s, so these two are long.
        sound.A_Ambience_Col = Ambience(t, "A_Ambience", 6, 30f);
        // The other ambiences use 2-second clips of 88200 samples each. Only A and WS are given 30
        // s.
        sound.N_Ambience_Col = Ambience(t, "N_Ambience", 4, 2f);
        // A count of one gives a single-slot array, so only index 0 exists for this ambience.
        sound.DC_Ambience_Col = Ambience(t, "DC_Ambience", 1, 2f);
        // 30 seconds at 44100 Hz is 1323000 samples in one channel, so this clip covers any seek
        // point below 30 s.
        sound.WS_Ambience_Col = Ambience(t, "WS_Ambience", 2, 30f);
        sound.KW_Ambience_Col = Ambience(t, "KW_Ambience", 2, 2f);
        sound.GE_Ambience_Col = Ambience(t, "GE_Ambience", 3, 2f);
        sound.BE_Ambience_Col = Ambience(t, "BE_Ambience", 4, 2f);

        // Both voice handlers are built as children of SoundHandler and returned, so their
        // references can be stored on it directly.
        sound.VoiceRefHandler = BuildVoiceRefHandler(t);
        sound.VoiceRefRMHandler = BuildVoiceRefRMHandler(t);
        // BuildSFXHandler returns nothing, so renaming its child away from "SFXHandler" would
        // break the lookup by name that SoundHandler relies on.
        BuildSFXHandler(t);
    }

    // SoundHandler.Awake finds this child by name and sets SFXRef itself.
    static void BuildSFXHandler(Transform parent)
    {
        // The handler is parented under SoundHandler's transform, so its SFX collections sit one
        // level deeper than the music and ambience collections.
        GameObject sfxGO = Child(parent, "SFXHandler");
        Transform t = sfxGO.transform;
        SFXHandler sfx = sfxGO.AddComponent<SFXHandler>();

        // Every SFX source is created with loop off and a 2-second clip. The only one given a
        // different length is TVAmb on the next lines.
        sfx.Clean_Col = SFX(t, "Clean", 2);
        sfx.ComputerAmb_Col = SFX(t, "ComputerAmb", 3);
        sfx.TVAmb_Col = SFX(t, "TVAmb", 1, 30f); // SofaVolume seeks it to 0-20 s
        sfx.Eat_Col = SFX(t, "Eat", 2);
        sfx.PrepareFood_Col = SFX(t, "PrepareFood", 3);
        sfx.Shower_Col = SFX(t, "Shower", 6);
        sfx.BrushTeeth_Col = SFX(t, "BrushTeeth", 4);
        sfx.WashDishes_Col = SFX(t, "WashDishes", 2);
        sfx.Toilet_Col = SFX(t, "Toilet", 1);
        sfx.WashHands_Col = SFX(t, "WashHands", 3);
        sfx.TakePills_Col = SFX(t, "TakePills", 1);
        sfx.BE_Interactions_Col = SFX(t, "BE_Interactions", 2);
        sfx.Needs_Col = SFX(t, "Needs", 2);
        sfx.BE_LetterFP_Col = SFX(t, "BE_LetterFP", 4);
        sfx.BE_LetterBox_Col = SFX(t, "BE_LetterBox", 2);
        sfx.BE_LetterTear_Col = SFX(t, "BE_LetterTear", 5);
        sfx.DC_TicTac_Col = SFX(t, "DC_TicTac", 2);
        // Changing this count away from five breaks the one-to-one match with that array's slots.
        sfx.DC_Type_Col = SFX(t, "DC_Type", 5); // exactly the five slots of arrayOfTypeSFX
        sfx.ComputerSFX_Col = SFX(t, "ComputerSFX", 2);
        sfx.tvSFX_Col = SFX(t, "tvSFX", 1);
        sfx.UI_MentalFortitude_Col = SFX(t, "UI_MentalFortitude", 3);
        sfx.Depression_Col = SFX(t, "Depression", 1);
        sfx.Phobia_Col = SFX(t, "Phobia", 2);
        sfx.Spider_Col = SFX(t, "Spider", 3);
        sfx.GE_Col = SFX(t, "GE", 4);
        sfx.Bed_Col = SFX(t, "Bed", 6); // the alarm and five bed movements
        sfx.FrontDoor_Col = SFX(t, "FrontDoor", 6);
        sfx.UI_Col = SFX(t, "UI", 4);
        sfx.Footsteps_Col = SFX(t, "Footsteps", 4);
        sfx.WS_CompScreen_Col = SFX(t, "WS_CompScreen", 1);
        sfx.WS_Diary_Col = SFX(t, "WS_Diary", 9);
        sfx.WS_MouseClicks_Col = SFX(t, "WS_MouseClicks", 3);
        sfx.WS_Pencil_Col = SFX(t, "WS_Pencil", 4);
        sfx.WS_FoodStick_Col = SFX(t, "WS_FoodStick", 4);
        sfx.WS_LeaveWork_Col = SFX(t, "WS_LeaveWork", 1);
        sfx.WS_PostIt_PickUp_Col = SFX(t, "WS_PostIt_PickUp", 3);
        sfx.WS_PostIt_PutDown_Col = SFX(t, "WS_PostIt_PutDown", 3);

        // The code plays these as loops but never sets loop on them.
        sfx.BrushTeeth_Col.SFXCollection[0].loop = true;
        // These loop flags must be set after the SFX calls above, because Sources creates every
        // SFX source with loop off. The indices must stay below the counts given above (0 of 4 and
        // 1 of 3), or the array access throws.
        sfx.WashHands_Col.SFXCollection[1].loop = true;
    }

    /// <summary>
    /// This builds the voice handler, returns it for BuildSoundHandler to store, and gives each
    /// Voice call without a count two sources. The explicit counts further down are the exceptions.
    /// </summary>
    static VoiceRefHandler BuildVoiceRefHandler(Transform parent)
    {
        GameObject go = Child(parent, "VoiceRefHandler");
        Transform t = go.transform;
        VoiceRefHandler v = go.AddComponent<VoiceRefHandler>();

        // Each call adds a separate child object under this handler, so the sibling order of the
        // children follows the order of these calls.
        v.Prim_GenNum1 = Voice(t, "Prim_GenNum1");
        v.Prim_GenNum2 = Voice(t, "Prim_GenNum2");
        v.Prim_GenNum3 = Voice(t, "Prim_GenNum3");
        v.Prim_GenNum4 = Voice(t, "Prim_GenNum4");
        v.Prim_GenNum5 = Voice(t, "Prim_GenNum5");
        v.Prim_DepNum1 = Voice(t, "Prim_DepNum1");
        v.Prim_DepNum2 = Voice(t, "Prim_DepNum2");
        v.Prim_DepNum3 = Voice(t, "Prim_DepNum3");
        v.Prim_PhobNum1 = Voice(t, "Prim_PhobNum1");
        v.Prim_PhobNum2 = Voice(t, "Prim_PhobNum2");
        v.Prim_PhobNum3 = Voice(t, "Prim_PhobNum3");
        v.Prim_LoneNum1 = Voice(t, "Prim_LoneNum1");
        v.Prim_LoneNum2 = Voice(t, "Prim_LoneNum2");
        v.Prim_LoneNum3 = Voice(t, "Prim_LoneNum3");
        v.Prim_CallDad = Voice(t, "Prim_CallDad");

        v.Morning_Monday = Voice(t, "Morning_Monday");
        v.Morning_Tuesday = Voice(t, "Morning_Tuesday");
        v.Morning_Wednesday = Voice(t, "Morning_Wednesday");
        v.Morning_Thursday = Voice(t, "Morning_Thursday");
        v.Morning_Friday = Voice(t, "Morning_Friday");
        v.Morning_Saturday = Voice(t, "Morning_Saturday");

        v.Introduction_Computer = Voice(t, "Introduction_Computer");
        v.Introduction_CookDinner = Voice(t, "Introduction_CookDinner");
        v.Introduction_Shower = Voice(t, "Introduction_Shower");

        v.RoomIntro_LivingRoom = Voice(t, "RoomIntro_LivingRoom");
        v.RoomIntro_BathRoom = Voice(t, "RoomIntro_BathRoom");
        v.RoomIntro_Kitchen = Voice(t, "RoomIntro_Kitchen");
        v.RoomIntro_Hallway = Voice(t, "RoomIntro_Hallway");

        v.Phone_Will = Voice(t, "Phone_Will");
        v.Phone_Jenny = Voice(t, "Phone_Jenny");
        v.Phone_Amy = Voice(t, "Phone_Amy");

        // NarrationTextHandler pairs voice i with text variant i of five (hunger, dirty).
        v.Needs_Hungry = Voice(t, "Needs_Hungry", 5);
        v.Needs_Tired = Voice(t, "Needs_Tired", 8);
        v.Needs_Dirty = Voice(t, "Needs_Dirty", 5);

        v.Events_DropPlate = Voice(t, "Events_DropPlate");

        // The WorkLate sets carry more lines than the default. General has nine sources, slots 0
        // to 8, and the Spec sets have three or four each.
        v.WorkLate_General = Voice(t, "WorkLate_General", 9);
        v.WorkLate_Spec_Chat = Voice(t, "WorkLate_Spec_Chat", 4);
        v.WorkLate_Spec_Eat = Voice(t, "WorkLate_Spec_Eat", 4);
        v.WorkLate_Spec_Games = Voice(t, "WorkLate_Spec_Games", 3);
        v.WorkLate_Spec_PrepareFood = Voice(t, "WorkLate_Spec_PrepareFood", 4);
        v.WorkLate_Spec_Shower = Voice(t, "WorkLate_Spec_Shower", 4);
        v.WorkLate_Spec_Sleep = Voice(t, "WorkLate_Spec_Sleep", 3);
        v.WorkLate_Spec_WatchTV = Voice(t, "WorkLate_Spec_WatchTV", 3);
        v.WorkLate_Spec_WindowLook = Voice(t, "WorkLate_Spec_WindowLook", 3);

        v.NightlyThoughts_DC1_C1 = Voice(t, "NightlyThoughts_DC1_C1");
        v.NightlyThoughts_DC1_C2 = Voice(t, "NightlyThoughts_DC1_C2");
        v.NightlyThoughts_DC2_C1 = Voice(t, "NightlyThoughts_DC2_C1");
        v.NightlyThoughts_DC2_C2 = Voice(t, "NightlyThoughts_DC2_C2");
        v.NightlyThoughts_DC3_C1 = Voice(t, "NightlyThoughts_DC3_C1");
        v.NightlyThoughts_DC3_C2 = Voice(t, "NightlyThoughts_DC3_C2");
        v.NightlyThoughts_DC4_C1 = Voice(t, "NightlyThoughts_DC4_C1");
        v.NightlyThoughts_DC4_C2 = Voice(t, "NightlyThoughts_DC4_C2");
        v.NightlyThoughts_DC5_C1 = Voice(t, "NightlyThoughts_DC5_C1");
        v.NightlyThoughts_DC5_C2 = Voice(t, "NightlyThoughts_DC5_C2");
        v.NightlyThoughts_DCThu_C1 = Voice(t, "NightlyThoughts_DCThu_C1");
        v.NightlyThoughts_DCThu_C2 = Voice(t, "NightlyThoughts_DCThu_C2");
        v.NightlyThoughts_DCFri_C1 = Voice(t, "NightlyThoughts_DCFri_C1");
        v.NightlyThoughts_DCFri_C2 = Voice(t, "NightlyThoughts_DCFri_C2");
        v.NightlyThoughts_DCMon = Voice(t, "NightlyThoughts_DCMon");

        v.KW_Indiv_Blue_Day = Voice(t, "KW_Indiv_Blue_Day");
        v.KW_Indiv_Blue_Night = Voice(t, "KW_Indiv_Blue_Night");
        v.KW_Indiv_Green_Day = Voice(t, "KW_Indiv_Green_Day");
        v.KW_Indiv_Green_Night = Voice(t, "KW_Indiv_Green_Night");
        v.KW_Indiv_Orange_Day = Voice(t, "KW_Indiv_Orange_Day");
        v.KW_Indiv_Orange_Night = Voice(t, "KW_Indiv_Orange_Night");
        v.KW_Indiv_Pink_Num1 = Voice(t, "KW_Indiv_Pink_Num1");
        v.KW_Indiv_Pink_Num2 = Voice(t, "KW_Indiv_Pink_Num2");
        v.KW_Indiv_Red_Clear = Voice(t, "KW_Indiv_Red_Clear");
        v.KW_Indiv_Red_Rain = Voice(t, "KW_Indiv_Red_Rain");
        v.KW_Time_Day_LotsOfPeople = Voice(t, "KW_Time_Day_LotsOfPeople");
        v.KW_Time_Day_NotWorking = Voice(t, "KW_Time_Day_NotWorking");
        v.KW_Time_Morning_LotsOfPeople = Voice(t, "KW_Time_Morning_LotsOfPeople");
        v.KW_Time_Morning_NoPeople = Voice(t, "KW_Time_Morning_NoPeople");
        v.KW_Time_Night_Exhausted = Voice(t, "KW_Time_Night_Exhausted");
        v.KW_Time_Night_NoPeople = Voice(t, "KW_Time_Night_NoPeople");
        v.KW_Time_Rain_Morning = Voice(t, "KW_Time_Rain_Morning");
        v.KW_Time_Rain_Night = Voice(t, "KW_Time_Rain_Night");

        v.WorkVeryLate_Zero_Num1 = Voice(t, "WorkVeryLate_Zero_Num1");
        v.WorkVeryLate_Zero_Num2 = Voice(t, "WorkVeryLate_Zero_Num2");
        v.WorkVeryLate_Zero_Num3 = Voice(t, "WorkVeryLate_Zero_Num3");
        v.WorkVeryLate_Zero_Num4 = Voice(t, "WorkVeryLate_Zero_Num4");
        v.WorkVeryLate_One_Num1 = Voice(t, "WorkVeryLate_One_Num1");
        v.WorkVeryLate_One_Num2 = Voice(t, "WorkVeryLate_One_Num2");
        v.WorkVeryLate_One_Num3 = Voice(t, "WorkVeryLate_One_Num3");
        v.WorkVeryLate_One_Num4 = Voice(t, "WorkVeryLate_One_Num4");
        v.WorkVeryLate_Two_Num1 = Voice(t, "WorkVeryLate_Two_Num1");
        v.WorkVeryLate_Two_Num2 = Voice(t, "WorkVeryLate_Two_Num2");
        v.WorkVeryLate_Two_Num3 = Voice(t, "WorkVeryLate_Two_Num3");
        v.WorkVeryLate_Two_Num4 = Voice(t, "WorkVeryLate_Two_Num4");
        v.WorkVeryLate_Three_Num1 = Voice(t, "WorkVeryLate_Three_Num1");
        // This is the only WorkVeryLate entry with more than the default two sources, and it has
        // nine. Its fifteen siblings keep two each.
        v.WorkVeryLate_Three_Num2 = Voice(t, "WorkVeryLate_Three_Num2", 9);
        v.WorkVeryLate_Three_Num3 = Voice(t, "WorkVeryLate_Three_Num3");
        v.WorkVeryLate_Three_Num4 = Voice(t, "WorkVeryLate_Three_Num4");
        v.WorkVeryLate_Four_Num1 = Voice(t, "WorkVeryLate_Four_Num1");
        v.WorkVeryLate_Four_Num2 = Voice(t, "WorkVeryLate_Four_Num2");
        v.WorkVeryLate_Four_Num3 = Voice(t, "WorkVeryLate_Four_Num3");
        v.WorkVeryLate_Four_Num4 = Voice(t, "WorkVeryLate_Four_Num4");

        v.Hospital_Forced_Thu = Voice(t, "Hospital_Forced_Thu");
        v.Hospital_Forced_Fri = Voice(t, "Hospital_Forced_Fri");
        v.Hospital_Returned = Voice(t, "Hospital_Returned");
        v.Hospital_Exhausted = Voice(t, "Hospital_Exhausted");
        v.Hospital_Starved = Voice(t, "Hospital_Starved");

        v.MF_High = Voice(t, "MF_High");
        v.MF_Intro_DC = Voice(t, "MF_Intro_DC");
        v.MF_Intro_Dirty = Voice(t, "MF_Intro_Dirty");
        v.MF_Intro_Exhausted = Voice(t, "MF_Intro_Exhausted");
        v.MF_Intro_Starved = Voice(t, "MF_Intro_Starved");
        v.MF_Intro_Sunday = Voice(t, "MF_Intro_Sunday");
        v.MF_Intro_TT = Voice(t, "MF_Intro_TT");
        v.MF_Low_Num1 = Voice(t, "MF_Low_Num1");
        v.MF_Low_Num2 = Voice(t, "MF_Low_Num2");
        v.MF_TruePurpose = Voice(t, "MF_TruePurpose");
        // The caller needs this reference because nothing else in this file links the handler to
        // SoundHandler.
        return v;
    }

    /// <summary>
    /// The reality handler lives under its own child object. Names it shares with the other
    /// handler, such as Morning_Monday, Needs_Dirty and MF_High, are therefore separate objects
    /// with their own sources.
    /// </summary>
    static VoiceRefRMHandler BuildVoiceRefRMHandler(Transform parent)
    {
        GameObject go = Child(parent, "VoiceRefRMHandler");
        Transform t = go.transform;
        VoiceRefRMHandler v = go.AddComponent<VoiceRefRMHandler>();

        v.BE_Monologue = Voice(t, "BE_Monologue");
        v.BE_WhiteVoiceReturns = Voice(t, "BE_WhiteVoiceReturns");
        v.Event_LostAppetite = Voice(t, "Event_LostAppetite");
        v.Event_SitInShower = Voice(t, "Event_SitInShower");
        v.Event_TakePills = Voice(t, "Event_TakePills");
        v.KW_Part1 = Voice(t, "KW_Part1");
        v.KW_Part2 = Voice(t, "KW_Part2");
        v.KW_Part3 = Voice(t, "KW_Part3");
        v.KW_Part4 = Voice(t, "KW_Part4");
        v.KW_Part5 = Voice(t, "KW_Part5");
        // NarrationTextHandler pairs voice i with text variant i of four.
        v.Needs_Dirty = Voice(t, "Needs_Dirty", 4);
        v.Needs_Hungry = Voice(t, "Needs_Hungry", 4);
        v.Needs_Tired = Voice(t, "Needs_Tired", 4);
        v.Introduction_Sunday = Voice(t, "Introduction_Sunday");
        v.Morning_Monday = Voice(t, "Morning_Monday");
        v.Morning_Tuesday = Voice(t, "Morning_Tuesday");
        v.Morning_Wednesday = Voice(t, "Morning_Wednesday");
        v.Morning_Thursday = Voice(t, "Morning_Thursday");
        v.Morning_Friday = Voice(t, "Morning_Friday");
        v.Morning_Saturday = Voice(t, "Morning_Saturday");
        v.Primary_Monday = Voice(t, "Primary_Monday");
        v.Primary_Tuesday = Voice(t, "Primary_Tuesday");
        v.Primary_Wednesday = Voice(t, "Primary_Wednesday");
        v.Primary_Thursday = Voice(t, "Primary_Thursday");
        v.Primary_Friday = Voice(t, "Primary_Friday");
        // One line each of three texts.
        v.Short_Humming = Voice(t, "Short_Humming", 3);
        v.Short_RoomJump = Voice(t, "Short_RoomJump", 3);
        // Short_TimeJump keeps the default two sources, unlike the three of the two entries before
        // it.
        v.Short_TimeJump = Voice(t, "Short_TimeJump");
        v.TrashyRoom_Hallway = Voice(t, "TrashyRoom_Hallway");
        v.TrashyRoom_Kitchen = Voice(t, "TrashyRoom_Kitchen");
        v.TrashyRoom_BathRoom = Voice(t, "TrashyRoom_BathRoom");
        v.MF_High = Voice(t, "MF_High");
        v.MF_Low = Voice(t, "MF_Low");
        return v;
    }

    // Music and ambience loop: the code never sets loop on them and fades them over seconds.
    static MusicRefCollection Music(Transform parent, string name, int count)
    {
        // Child parents the new object under the given transform without changing its local
        // position. The collection component and all of its sources then share that one object.
        MusicRefCollection col = Child(parent, name).AddComponent<MusicRefCollection>();
        // The music length is fixed at 2 s with looping on, and the caller cannot change either.
        // Only Ambience and SFX take a length.
        col.MusicCollection = Sources(col.gameObject, count, 2f, true);
        return col;
    }

    static AmbienceRefCollection Ambience(Transform parent, string name, int count, float seconds)
    {
        AmbienceRefCollection col = Child(parent, name).AddComponent<AmbienceRefCollection>();
        // The caller picks the clip length here, and looping is always on, the same as for music.
        col.AmbienceCollection = Sources(col.gameObject, count, seconds, true);
        return col;
    }

    /// <summary>
    /// The seconds parameter defaults to 2, so only calls that pass a length, like TVAmb, get
    /// longer clips.
    /// </summary>
    static SFXRefCollection SFX(Transform parent, string name, int count, float seconds = 2f)
    {
        SFXRefCollection col = Child(parent, name).AddComponent<SFXRefCollection>();
        // SFX sources start with loop off. Any SFX that must loop has to be switched on
        // afterwards, as BuildSFXHandler does for two of them.
        col.SFXCollection = Sources(col.gameObject, count, seconds, false);
        return col;
    }

    static VoiceRefCollection Voice(Transform parent, string name, int count = 2)
    {
        VoiceRefCollection col = Child(parent, name).AddComponent<VoiceRefCollection>();
        // Voices are fixed at 2-second clips with loop off. Only the number of sources varies from
        // one call to the next.
        col.VoiceCollection = Sources(col.gameObject, count, 2f, false);
        return col;
    }

    // Blank sources on the collection's object, each with a silent clip of the given length.
    static AudioSource[] Sources(GameObject holder, int count, float seconds, bool loop)
    {
        // A count of zero yields an empty array and adds no sources. A negative count makes this
        // allocation throw before any source is added.
        AudioSource[] sources = new AudioSource[count];
        for (int i = 0; i < count; i++)
        {
            // Several AudioSource components can sit on one object. The array keeps them in
            // creation order, so slot i holds the i-th one added.
            AudioSource source = holder.AddComponent<AudioSource>();
            // The loop flag is applied to each source as it is made. Callers can only change it
            // afterwards through the returned array.
            source.loop = loop;
            // ENGINE: a blank clip; no sample data is set.
            source.clip = AudioClip.Create(holder.name + "_" + i, (int)(44100 * seconds), 1, 44100, false);
            sources[i] = source;
        }
        // The returned array is the only ordered handle on these sources, so the collection fields
        // must be given exactly this array.
        return sources;
    }
}
