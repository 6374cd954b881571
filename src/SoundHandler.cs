using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using myNamespace;
using System.Collections.Generic;

public class SoundHandler : MonoBehaviour
{
    #region <Attributes>

    #region <References>
    //References
    public GameHandler GH;
    #endregion

    //Bools
    bool musicPrevented = false;

    bool isInCallDadSeq = false;

    bool isInBELetterSceneSeq = false;

    #region <References>
    //References
    public SFXHandler SFXRef;

    public VoiceRefHandler VoiceRefHandler;
    public VoiceRefRMHandler VoiceRefRMHandler;

            //GameObject Collections
    public MusicRefCollection NM_A_Music_EarlyWeek_Col;
    public MusicRefCollection NM_A_Music_LateWeek_Col;

    public MusicRefCollection RM_A_Music_EarlyWeek_Col;
    public MusicRefCollection RM_A_Music_LateWeek_Col;

    public MusicRefCollection NM_CallDad_Music_Col;

    public MusicRefCollection WS_Music_Col;
    public MusicRefCollection Endings_Music_Col;

    public MusicRefCollection BE_LetterScene_Music_Col;

    public MusicRefCollection Menues_Music_Col;


    public AmbienceRefCollection A_Ambience_Col;
    public AmbienceRefCollection N_Ambience_Col;
    public AmbienceRefCollection DC_Ambience_Col;

    public AmbienceRefCollection WS_Ambience_Col;
    public AmbienceRefCollection KW_Ambience_Col;

    public AmbienceRefCollection GE_Ambience_Col;
    public AmbienceRefCollection BE_Ambience_Col;


    //Audio Sources

    //Music Clips
    AudioSource NM_A_EW_Morning_Music;
    AudioSource NM_A_EW_Evening_Music;
    AudioSource NM_A_EW_LateEvening_Music;
    AudioSource NM_A_EW_Intro_Music;
    
    AudioSource NM_A_LW_Light_Music;
    AudioSource NM_A_LW_Moderate_Music;
    AudioSource NM_A_LW_Heavy_Music;

    AudioSource RM_A_EW_Morning_Music;
    AudioSource RM_A_EW_Evening_Music;
    AudioSource RM_A_EW_Intro_Music;

    AudioSource RM_A_LW_Morning_Music;
    AudioSource RM_A_LW_Evening_Music;

    AudioSource NM_CD_Finale_Music;

    AudioSource NM_WSGuitarMusic;
    AudioSource GE_ClearSkiesMusic;

    AudioSource BE_PreBathtubMusic;
    AudioSource BE_BathtubMusic;
    AudioSource BE_MovieMusic;
    AudioSource BE_Credits;

    AudioSource BE_LetterScene_Intro_Music;
    AudioSource BE_LetterScene_Loop_Music;

    AudioSource NM_ThemeMusic;
    AudioSource NM_PauseMusic;

    //Ambiences
    AudioSource DripAmb;
    AudioSource FearAmb;
    AudioSource FliesAmb;
    AudioSource RainAmb;
    AudioSource SadAmb;
    AudioSource DayAmb;
    AudioSource N_CricketsAmb;
    AudioSource N_FootstepsAmb;
    AudioSource N_PartyAmb;
    AudioSource N_TrafficAmb;
    AudioSource OfficeNMAmb;
    AudioSource OfficeRMAmb;
    AudioSource DC_NervousAmb;



    AudioSource GE_KidsPlayingAmb;
    AudioSource GE_OutsideWindowAmb;
    AudioSource GE_MoveToApartmentAmb;

    AudioSource BE_MoveTowardsDoorAmb;
    AudioSource BE_CharInputAmb;
    AudioSource BE_ZoomOutAmb;
    AudioSource BE_SoundStoryAmb;

    AudioSource KW_DayAmb;
    AudioSource KW_RainAmb;

    //This is a list of all ambiences and whether they are active. It is updated whenever one of the below functions are called.
    protected AmbienceInfo[] ListOfAmbiences;

    //To offer easier control of the ambiences, these ambiences are setup to fitting variables. This is primarily for easier volume control, but also to demonstrate what ambience sounds are related to what themes.
    protected AmbienceInfo RainInfo;
    protected AmbienceInfo CricketInfo;
    protected AmbienceInfo FootstepsInfo;
    protected AmbienceInfo PartyInfo;
    protected AmbienceInfo TrafficInfo;
    protected AmbienceInfo WSNormalInfo;
    protected AmbienceInfo WSRealityInfo;
    protected AmbienceInfo FearInfo;
    protected AmbienceInfo BathRoomInfo;
    protected AmbienceInfo SadInfo;
    protected AmbienceInfo FliesInfo;
    protected AmbienceInfo DayInfo;
    protected AmbienceInfo GE_KidsPlayingInfo;
    protected AmbienceInfo GE_OutsideWindowInfo;
    protected AmbienceInfo GE_SequenceInfo;
    protected AmbienceInfo BE_MoveTowardsDoorInfo;
    protected AmbienceInfo BE_CharInputInfo;
    protected AmbienceInfo BE_ZoomOutInfo;
    protected AmbienceInfo BE_SoundStoryInfo;
    protected AmbienceInfo KW_DayInfo;
    protected AmbienceInfo KW_RainInfo;
    #endregion

    

    #region < Variables >
    //Struct to store info about playing musics for easier use
    [System.Serializable]
    public struct MusicInfo
    {
        public AudioSource audioSource;
        public float maxVolume;
        public IEnumerator fadeCoroutine;

        //Constructor
        public MusicInfo(AudioSource source, float maxVol, IEnumerator fadeRef) { audioSource = source; maxVolume = maxVol; fadeCoroutine = fadeRef; }
    };

    //Struct to store info about ambiences
    protected struct AmbienceInfo
    {
        public AudioSource source;
        public bool isActive;
        public float maxVol;

        //Constructor
        public AmbienceInfo(AudioSource amb, bool act, float max) { source = amb;  isActive = act; maxVol = max; }
        public void SetActive(bool active) { isActive = active; }
    }
    
    #region <MusicVariables>
    //This is a list of all musics, not including the main theme
    protected List<AudioSource> ListOfMusics = new List<AudioSource>(18);

    //This is the info of the music that is currently playing
    MusicInfo currentMusicInfo = new MusicInfo(null, 0, null);

    #endregion

    #region <AmbienceVariables>

	

    //This represents the max volume of each ambience. It is then scaled based on this value.
    protected float rainVolume = 0.7f;
    protected float fearVolume = 0.95f;
    protected float dripVolume = 1f;
    protected float sadVolume = 0.7f;
    protected float fliesVolume = 0.8f;
    protected float dayVolume = 0.07f;
    protected float cricketsVolume = 0.04f;
    protected float footstepsVolume = 1f;
    protected float partyVolume = 0.4f;
    protected float trafficVolume = 0.6f;
    protected float WS_NormalModeVolume = 0.45f;
    protected float WS_RealityModeVolume = 1f;
    protected float GE_KidsPlayingVolume = 0.27f;
    protected float GE_OutsideWindowVolume = 0.13f;
    protected float GE_SequenceVolume = 1f;
    protected float BE_MoveTowardsDoorVolume = 1f;
    protected float BE_CharInputVolume = 1f;
    protected float BE_ZoomOutVolume = 1f;
    protected float BE_SoundStoryVolume = 1f;
    protected float KW_DayVolume = 0.17f;
    protected float KW_RainVolume = 0.7f;
    #endregion

    #region <MusicVariables>

    //These is the maximum volume one music can be played at
    protected float NM_A_EW_MusicVolume = 0.45f;
    protected float NM_A_LW_MusicVolume = 0.6f;
    protected float RM_A_EW_MusicVolume = 0.45f;
    protected float RM_A_LW_MusicVolume = 0.6f;
    protected float demoEndVolume = 0.19f;
    protected float atWorkGuitarVolume = 0.12f;
    protected float atWorkPianoVolume = 0.8f;
    protected float clearSkiesVolume = 0.25f;
    protected float BE_PreBathtubVolume = 1f;
    protected float BE_BathtubVolume = 1f;
    protected float BE_MovieVolume = 1f;
    protected float BE_CreditsVolume = 1f;
    protected float BE_LetterScene_Intro_Volume = 1f;
    protected float BE_LetterScene_Loop_Volume = 1f;
    protected float NM_ThemeVolume = 0.37f;
    protected float NM_PauseMusicVolume = 1f;
    protected float DC_NervousVolume = 1f;
    protected float NM_CD_FinaleVolume = 1f;
    #endregion

    //Variables
        //Fade
    bool shouldFadeBetweenToDMusics = true;
    float fadeTimeToDMusic = 3;

    //BE Ambiences
    float BE_PreMovieAmbs_VolChangeMod = 0.75f;
    protected float BE_MoveTowardsDoorStartVolume;
    protected float BE_CharInputStartVolume;
    float BE_AmbVolumeDeadZone = 0.01f;
    public float masterVol;
    public float voiceVol;
    public float musicVol;
    public float sfxVol;
    public float ambienceVol;

    #region Fade/lerp variables
    public enum Fade
    {
        UP,
        DOWN
    }

    private float timeAtLastFrame;
    private float timeAtCurrentFrame;
    private float deltaTime;

    #endregion

    //Bools
    bool BE_isPlayingPreMovieAmbs = false;

    //Target volumes of the BE ambiences before the movie
    float BE_MoveTowardsDoor_TargetVol;
    float BE_CharInput_TargetVol;
    #endregion

    #endregion

    #region <Methods>

    #region <Unity Methods>
    public void Awake()
    {
        LoadVolumeValues();

        //Music
        MusicRefCollection nmEarlyWeek = NM_A_Music_EarlyWeek_Col.GetComponent<MusicRefCollection>();
        NM_A_EW_Morning_Music = nmEarlyWeek.MusicCollection[0];
        NM_A_EW_Evening_Music = nmEarlyWeek.MusicCollection[1];
        NM_A_EW_LateEvening_Music = nmEarlyWeek.MusicCollection[2];
        NM_A_EW_Intro_Music = nmEarlyWeek.MusicCollection[3];

        MusicRefCollection nmLateWeek = NM_A_Music_LateWeek_Col.GetComponent<MusicRefCollection>();
        NM_A_LW_Light_Music = nmLateWeek.MusicCollection[0];
        NM_A_LW_Moderate_Music = nmLateWeek.MusicCollection[1];
        NM_A_LW_Heavy_Music = nmLateWeek.MusicCollection[2];

        MusicRefCollection rmEarlyWeek = RM_A_Music_EarlyWeek_Col.GetComponent<MusicRefCollection>();
        RM_A_EW_Morning_Music = rmEarlyWeek.MusicCollection[0];
        RM_A_EW_Evening_Music = rmEarlyWeek.MusicCollection[1];
        RM_A_EW_Intro_Music = rmEarlyWeek.MusicCollection[3];

        MusicRefCollection rmLateWeek = RM_A_Music_LateWeek_Col.GetComponent<MusicRefCollection>();
        RM_A_LW_Morning_Music = rmLateWeek.MusicCollection[0];
        RM_A_LW_Evening_Music = rmLateWeek.MusicCollection[1];

        NM_WSGuitarMusic = WS_Music_Col.GetComponent<MusicRefCollection>().MusicCollection[0];

        MusicRefCollection endings = Endings_Music_Col.GetComponent<MusicRefCollection>();
        GE_ClearSkiesMusic = endings.MusicCollection[0];
        BE_PreBathtubMusic = endings.MusicCollection[1];
        BE_BathtubMusic = endings.MusicCollection[2];
        BE_MovieMusic = endings.MusicCollection[3];
        BE_Credits = endings.MusicCollection[4];

        MusicRefCollection letterScene = BE_LetterScene_Music_Col.GetComponent<MusicRefCollection>();
        BE_LetterScene_Intro_Music = letterScene.MusicCollection[0];
        BE_LetterScene_Loop_Music = letterScene.MusicCollection[1];

        MusicRefCollection menues = Menues_Music_Col.GetComponent<MusicRefCollection>();
        NM_ThemeMusic = menues.MusicCollection[0];
        NM_PauseMusic = menues.MusicCollection[1];

        NM_CD_Finale_Music = NM_CallDad_Music_Col.GetComponent<MusicRefCollection>().MusicCollection[2];

        //Ambiences
        AmbienceRefCollection apartmentAmbs = A_Ambience_Col.GetComponent<AmbienceRefCollection>();
        DripAmb = apartmentAmbs.AmbienceCollection[0];
        FearAmb = apartmentAmbs.AmbienceCollection[1];
        FliesAmb = apartmentAmbs.AmbienceCollection[2];
        RainAmb = apartmentAmbs.AmbienceCollection[3];
        SadAmb = apartmentAmbs.AmbienceCollection[4];
        DayAmb = apartmentAmbs.AmbienceCollection[5];

        AmbienceRefCollection nightAmbs = N_Ambience_Col.GetComponent<AmbienceRefCollection>();
        N_CricketsAmb = nightAmbs.AmbienceCollection[0];
        N_FootstepsAmb = nightAmbs.AmbienceCollection[1];
        N_PartyAmb = nightAmbs.AmbienceCollection[2];
        N_TrafficAmb = nightAmbs.AmbienceCollection[3];

        AmbienceRefCollection officeAmbs = WS_Ambience_Col.GetComponent<AmbienceRefCollection>();
        OfficeNMAmb = officeAmbs.AmbienceCollection[0];
        OfficeRMAmb = officeAmbs.AmbienceCollection[1];

        DC_NervousAmb = DC_Ambience_Col.GetComponent<AmbienceRefCollection>().AmbienceCollection[0];

        AmbienceRefCollection geAmbs = GE_Ambience_Col.GetComponent<AmbienceRefCollection>();
        GE_KidsPlayingAmb = geAmbs.AmbienceCollection[0];
        GE_OutsideWindowAmb = geAmbs.AmbienceCollection[1];
        GE_MoveToApartmentAmb = geAmbs.AmbienceCollection[2];

        AmbienceRefCollection beAmbs = BE_Ambience_Col.GetComponent<AmbienceRefCollection>();
        BE_MoveTowardsDoorAmb = beAmbs.AmbienceCollection[0];
        BE_CharInputAmb = beAmbs.AmbienceCollection[1];
        BE_ZoomOutAmb = beAmbs.AmbienceCollection[2];
        BE_SoundStoryAmb = beAmbs.AmbienceCollection[3];

        AmbienceRefCollection kwAmbs = KW_Ambience_Col.GetComponent<AmbienceRefCollection>();
        KW_DayAmb = kwAmbs.AmbienceCollection[0];
        KW_RainAmb = kwAmbs.AmbienceCollection[1];

        //SFX
        SFXRef = transform.FindChild("SFXHandler").GetComponent<SFXHandler>();
        SFXRef.SoundHandlerRef = this;

        //Ambience infos
        RainInfo = new AmbienceInfo(RainAmb, false, rainVolume);
        CricketInfo = new AmbienceInfo(N_CricketsAmb, false, cricketsVolume);
        FootstepsInfo = new AmbienceInfo(N_FootstepsAmb, false, footstepsVolume);
        PartyInfo = new AmbienceInfo(N_PartyAmb, false, partyVolume);
        TrafficInfo = new AmbienceInfo(N_TrafficAmb, false, trafficVolume);
        WSNormalInfo = new AmbienceInfo(OfficeNMAmb, false, WS_NormalModeVolume);
        WSRealityInfo = new AmbienceInfo(OfficeRMAmb, false, WS_RealityModeVolume);
        FearInfo = new AmbienceInfo(FearAmb, false, fearVolume);
        BathRoomInfo = new AmbienceInfo(DripAmb, false, dripVolume);
        SadInfo = new AmbienceInfo(SadAmb, false, sadVolume);
        FliesInfo = new AmbienceInfo(FliesAmb, false, fliesVolume);
        DayInfo = new AmbienceInfo(DayAmb, false, dayVolume);
        GE_KidsPlayingInfo = new AmbienceInfo(GE_KidsPlayingAmb, false, GE_KidsPlayingVolume);
        GE_OutsideWindowInfo = new AmbienceInfo(GE_OutsideWindowAmb, false, GE_OutsideWindowVolume);
        GE_SequenceInfo = new AmbienceInfo(GE_MoveToApartmentAmb, false, GE_SequenceVolume);
        BE_MoveTowardsDoorInfo = new AmbienceInfo(BE_MoveTowardsDoorAmb, false, BE_MoveTowardsDoorVolume);
        BE_CharInputInfo = new AmbienceInfo(BE_CharInputAmb, false, BE_CharInputVolume);
        BE_ZoomOutInfo = new AmbienceInfo(BE_ZoomOutAmb, false, BE_ZoomOutVolume);
        BE_SoundStoryInfo = new AmbienceInfo(BE_SoundStoryAmb, false, BE_SoundStoryVolume);
        KW_DayInfo = new AmbienceInfo(KW_DayAmb, false, KW_DayVolume);
        KW_RainInfo = new AmbienceInfo(KW_RainAmb, false, KW_RainVolume);

        ListOfAmbiences = new AmbienceInfo[]
        {
            CricketInfo, FootstepsInfo, PartyInfo, TrafficInfo, RainInfo, WSNormalInfo, WSRealityInfo,
            FearInfo, BathRoomInfo, SadInfo, FliesInfo, DayInfo, GE_KidsPlayingInfo, GE_OutsideWindowInfo,
            GE_SequenceInfo, BE_MoveTowardsDoorInfo, BE_CharInputInfo, BE_ZoomOutInfo, BE_SoundStoryInfo,
            KW_DayInfo, KW_RainInfo
        };

        //Musics
        ListOfMusics.Add(NM_A_EW_Intro_Music);
        ListOfMusics.Add(NM_WSGuitarMusic);
        ListOfMusics.Add(GE_ClearSkiesMusic);
        ListOfMusics.Add(BE_PreBathtubMusic);
        ListOfMusics.Add(BE_BathtubMusic);
        ListOfMusics.Add(BE_MovieMusic);
        ListOfMusics.Add(BE_Credits);
        ListOfMusics.Add(NM_ThemeMusic);
        ListOfMusics.Add(NM_PauseMusic);
        ListOfMusics.Add(NM_CD_Finale_Music);
        ListOfMusics.Add(BE_LetterScene_Intro_Music);
        ListOfMusics.Add(BE_LetterScene_Loop_Music);
        ListOfMusics.TrimExcess();

        //The pause music has to keep playing while the listener is paused
        NM_PauseMusic.ignoreListenerPause = true;

        timeAtLastFrame = Time.realtimeSinceStartup;
    }

    public void Start()
    {
        if (GH == null)
        {
            GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        }
    }
    #endregion

    #region <Master Methods>
    //This function is going to be used as a hub for checking what can really be played, and hopefully will make code reusable and easy to comprehend
    //This is the only function that is needed to be called to play a single music file
    public void PlayMusic(Musics theMusic, bool fadeIn = false, float fadeTime = 5)
    {
        if (CurrentMusicInfo.audioSource == NM_CD_Finale_Music)
        {
            StopCDFinaleMusicSeq();
        }

        switch (theMusic)
        {
            case Musics.APARTMENT:
                float chosenVol = 1f;
                AudioSource musicToPlay = ChooseApartmentMusicTheme(ref chosenVol, GH.currentTimeOfDay);

                //Make sure no quirky bugs happen
                if(GH.currentTimeOfDay != GameHandler.timeOfDayEnum.NIGHT && GH.PlayerHandlerRef.GetSad() == false && GH.PlayerHandlerRef.GetScared() == false && GH.EndingHandlerRef.EndingChosen == false && musicPrevented == false)
                    ExecutePlayMusic(musicToPlay, chosenVol, fadeIn, fadeTime);

                break;

            case Musics.OFFICE_GUITAR:
                ExecutePlayMusic(NM_WSGuitarMusic, atWorkGuitarVolume, fadeIn, fadeTime);
                break;

            case Musics.CLEAR_SKIES:
                ExecutePlayMusic(GE_ClearSkiesMusic, clearSkiesVolume, fadeIn, fadeTime);
                break;

            case Musics.BE_PRE_BATHTUB:
                ExecutePlayMusic(BE_PreBathtubMusic, BE_PreBathtubVolume, fadeIn, fadeTime);
                break;

            case Musics.BE_BATHTUB:
                ExecutePlayMusic(BE_BathtubMusic, BE_BathtubVolume, fadeIn, fadeTime);
                break;

            case Musics.BE_MOVIE:
                ExecutePlayMusic(BE_MovieMusic, BE_MovieVolume, fadeIn, fadeTime);
                break;

            case Musics.BE_CREDITS:
                ExecutePlayMusic(BE_Credits, BE_CreditsVolume, fadeIn, fadeTime);
                break;

            case Musics.NM_THEME:
                ExecutePlayMusic(NM_ThemeMusic, NM_ThemeVolume, fadeIn, fadeTime);
                break;

            case Musics.NM_PAUSE:
                ExecutePlayMusic(NM_PauseMusic, NM_PauseMusicVolume, fadeIn, fadeTime);
                break;

            case Musics.CALL_DAD:
                ExecutePlayMusic(NM_CD_Finale_Music, NM_CD_FinaleVolume, fadeIn, fadeTime);
                break;

            case Musics.BE_LETTERSCENE_INTRO:
                ExecutePlayMusic(BE_LetterScene_Intro_Music, BE_LetterScene_Intro_Volume, fadeIn, fadeTime);
                break;

            case Musics.BE_LETTERSCENE_LOOP:
                ExecutePlayMusic(BE_LetterScene_Loop_Music, BE_LetterScene_Loop_Volume, fadeIn, fadeTime);
                break;

            default:
                #if UNITY_EDITOR
                Debug.LogError("Hit Default Music Enum. No Music Played. This indicates either a nonexisting enum value is being played, or a null object is played.");
                #endif
                break;
        }
        
    }

    //This is the function that handles what to do when trying to stop a music
    public void StopMusic(Musics theMusic, bool fadeOut = false, float fadeTime = 5)
    {
        switch (theMusic)
        {
            case Musics.APARTMENT:
                ExecuteStopMusic(currentMusicInfo.audioSource, fadeOut, fadeTime);
                break;

            case Musics.OFFICE_GUITAR:
                ExecuteStopMusic(NM_WSGuitarMusic, fadeOut, fadeTime);
                break;

            case Musics.CLEAR_SKIES:
                ExecuteStopMusic(GE_ClearSkiesMusic, fadeOut, fadeTime);
                break;

            case Musics.BE_PRE_BATHTUB:
                ExecuteStopMusic(BE_PreBathtubMusic, fadeOut, fadeTime);
                break;

            case Musics.BE_BATHTUB:
                ExecuteStopMusic(BE_BathtubMusic, fadeOut, fadeTime);
                break;

            case Musics.BE_MOVIE:
                ExecuteStopMusic(BE_MovieMusic, fadeOut, fadeTime);
                break;

            case Musics.BE_CREDITS:
                ExecuteStopMusic(BE_Credits, fadeOut, fadeTime);
                break;

            case Musics.NM_THEME:
                ExecuteStopMusic(NM_ThemeMusic, fadeOut, fadeTime);
                break;

            case Musics.NM_PAUSE:
                ExecuteStopMusic(NM_PauseMusic, fadeOut, fadeTime);
                break;

            default:
                #if UNITY_EDITOR
                Debug.LogError("Hit Default Music Enum. No Music Stopped. This indicates either a nonexisting enum value is being played, or a null object is played.");
                #endif
                break;

        }//End of switch
    }
    #endregion

    #region <ApartmentMusicFunctionality>
    //Function for choosing the music played based on theme and time of day. It is assumed already that the day is a day when it's playing (not weekends, and not night-time)
    public AudioSource ChooseApartmentMusicTheme(ref float chosenVol, GameHandler.timeOfDayEnum currentToD)
    {
        AudioSource ASToReturn = null;

        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            //Check the time of day and choose the music to play based on the day
            ChooseApartmentMusic_RM_ToD(ref ASToReturn, ref chosenVol, currentToD);
        }
        else
        {
            ChooseApartmentMusic_NM_ToD(ref ASToReturn, ref chosenVol, currentToD);
        }

        return ASToReturn;
    }

    //Function for choosing what music to play based on time of day for RM
    private void ChooseApartmentMusic_RM_ToD(ref AudioSource ASToReturn, ref float chosenVol, GameHandler.timeOfDayEnum currentToD)
    {
        #region <SundayApartmentMusic>
        if (GH.currentWeekday == WeekDay.SUNDAY)
        {
            ASToReturn = RM_A_EW_Intro_Music;
            chosenVol = RM_A_EW_MusicVolume;

        }//End of Sunday Music
        #endregion

        #region <EarlyWeekApartmentMusic>
        else if (GH.currentWeekday < WeekDay.WEDNESDAY)
        {
            if (currentToD == GameHandler.timeOfDayEnum.MORNING)
            {
                ASToReturn = RM_A_EW_Morning_Music;
                chosenVol = RM_A_EW_MusicVolume;
            }
                
            else if (currentToD == GameHandler.timeOfDayEnum.EVENING || currentToD == GameHandler.timeOfDayEnum.DAY)
            {
                ASToReturn = RM_A_EW_Evening_Music;
                chosenVol = RM_A_EW_MusicVolume;
            }
					
            else if (currentToD == GameHandler.timeOfDayEnum.LATE_EVENING)
            {
                ASToReturn = RM_A_EW_Evening_Music;
                chosenVol = RM_A_EW_MusicVolume;
            }
        }
        #endregion

        #region <LateWeekApartmentMusic>
        else
        {
            if (currentToD == GameHandler.timeOfDayEnum.MORNING)
            {
                if (!RM_A_LW_Morning_Music.isPlaying)
                {
                    RM_A_LW_Morning_Music.time = 0;
                }
                ASToReturn = RM_A_LW_Morning_Music;
                chosenVol = RM_A_LW_MusicVolume;
            }

            else if (currentToD == GameHandler.timeOfDayEnum.EVENING || currentToD == GameHandler.timeOfDayEnum.DAY)
            {
                ASToReturn = RM_A_LW_Evening_Music;
                chosenVol = RM_A_LW_MusicVolume;
            }

            else if (currentToD == GameHandler.timeOfDayEnum.LATE_EVENING)
            {
                ASToReturn = RM_A_LW_Evening_Music;
                chosenVol = RM_A_LW_MusicVolume;
            }
        }
        #endregion

    }//End of ChooseApartmentMusic_RM_ToD

    //Function for choosing what music to play based on time of day for NM
    private void ChooseApartmentMusic_NM_ToD(ref AudioSource ASToReturn, ref float chosenVol, GameHandler.timeOfDayEnum currentToD)
    {
        #region <SundayApartmentMusic>
        if (GH.currentWeekday == WeekDay.SUNDAY)
        {
            ASToReturn = NM_A_EW_Intro_Music;
            chosenVol = NM_A_EW_MusicVolume;

        }//End of Sunday Music
        #endregion

        #region <EarlyWeekApartmentMusic>
        else if (GH.currentWeekday < WeekDay.THURSDAY || (GH.currentWeekday == WeekDay.THURSDAY && GH.currentTime < GH.WorkHandlerRef.canWorkLate ))
        {
            if (currentToD == GameHandler.timeOfDayEnum.MORNING)
            {
                ASToReturn = NM_A_EW_Morning_Music;
                chosenVol = NM_A_EW_MusicVolume;
            }
                
            else if (currentToD == GameHandler.timeOfDayEnum.DAY || currentToD == GameHandler.timeOfDayEnum.EVENING)
            {
                ASToReturn = NM_A_EW_Evening_Music;
                chosenVol = NM_A_EW_MusicVolume;
            }
					
            else if (currentToD == GameHandler.timeOfDayEnum.LATE_EVENING)
            {
                ASToReturn = NM_A_EW_LateEvening_Music;
                chosenVol = NM_A_EW_MusicVolume;
            }
        }//End of Early Week Music

        #endregion

        #region <Thursday after late work Apartment music>
        else if (GH.currentWeekday == WeekDay.THURSDAY)
        {
            ASToReturn = NM_A_LW_Moderate_Music;
            chosenVol = NM_A_LW_MusicVolume;
        }
        #endregion

        #region <Remaining days Apartment music>
        else if (GH.currentWeekday > WeekDay.THURSDAY)
        {
            ASToReturn = NM_A_LW_Heavy_Music;
            chosenVol = NM_A_LW_MusicVolume;
        }
        #endregion

    }//End of ChooseApartmentMusic_NM_ToD
    #endregion

    #region <UpdateApartmentBGM>
    //Function for updating apartment bgm as time passes during apartment.
    public void UpdateApartmentBGM(GameHandler.timeOfDayEnum newTimeOfDay, GameHandler.timeOfDayEnum lastTimeOfDay)
    {
        //Only small checks if it should be played are included here
        if (!IsInCallDadSeq && !musicPrevented && GH.MentalFortitudeHandlerRef.GetIsForcedSleep() == false && lastTimeOfDay != newTimeOfDay)
        {
            AudioSource musicToPlay;
            float musicVol = 1f;

            musicToPlay = ChooseApartmentMusicTheme(ref musicVol, newTimeOfDay);

            if (musicToPlay != null)
            {
                ExecutePlayMusic(musicToPlay, musicVol, shouldFadeBetweenToDMusics, fadeTimeToDMusic);
            }
        }
    }
    #endregion

    #region <ResetApartmentMusicTimes>
    //This function resets all the time components
    public void ResetApartmentMusicTimes()
    {
        //Normal mode
        NM_A_EW_Morning_Music.time = 0;
        NM_A_EW_Evening_Music.time = 0;
        NM_A_EW_LateEvening_Music.time = 0;
        NM_A_EW_Intro_Music.time = 0;

        NM_A_LW_Light_Music.time = 0;
        NM_A_LW_Moderate_Music.time = 0;
        NM_A_LW_Heavy_Music.time = 0;
    }
    #endregion

    #region <StopMusic Variants>

    public void StopCurrentMusic(bool fadeOut = false, float fadeTime = 4)
    {
        if(currentMusicInfo.audioSource == NM_CD_Finale_Music)
        {
            StopCDFinaleMusicSeq();
        }

        if(currentMusicInfo.audioSource != null)
            ExecuteStopMusic(currentMusicInfo.audioSource, fadeOut, fadeTime);
    }

    public void PauseCurrentMusic(bool fadeOut = false, float fadeTime = 4)
    {
        if (currentMusicInfo.audioSource != null)
        {

            StopCoroutine(currentMusicInfo.fadeCoroutine);
            ExecutePauseMusic(currentMusicInfo.audioSource, fadeOut, fadeTime);

        }
    }

    //This function resumes the current music
    public bool ResumeMusic(bool shouldFadeIn = false, float fadeTime = 2)
    {
        bool didPlay = false;

        if (musicPrevented == false)
        {
            if (currentMusicInfo.audioSource != null)
            {
                if(currentMusicInfo.audioSource.isPlaying == false)
                {
                    currentMusicInfo.audioSource.Play();

                    if (shouldFadeIn)
                    {
                        StartCoroutine(FadeAudioSource(currentMusicInfo.audioSource, fadeTime, (currentMusicInfo.maxVolume * musicVol), 0, false));
                    } else
                    {
                        currentMusicInfo.audioSource.volume = currentMusicInfo.maxVolume * musicVol;
                    }

                    didPlay = true;
                }

            }
        }

        return didPlay;
    }
    #endregion

    #region <MusicExecuteFunctions>

    //Just to help me out when checking if the music should start playing
    protected void ExecutePlayMusic(AudioSource music, float maxVol, bool fadeIn = false, float fadeTime = 5)
    {
        if (currentMusicInfo.audioSource != music && music.isPlaying == false)
        {
            //If a different music is playing
            if (currentMusicInfo.audioSource != null)
            {
                StopCoroutine(currentMusicInfo.fadeCoroutine);
                ExecuteStopMusic(currentMusicInfo.audioSource, fadeIn, fadeTime);
            }

            //Set the new music info
            currentMusicInfo = new MusicInfo(music, maxVol, FadeAudioSource(music, fadeTime, (maxVol * musicVol), 0, false));

            currentMusicInfo.audioSource.Play();
             
            if (fadeIn)
            {
                StartCoroutine(currentMusicInfo.fadeCoroutine);
            }
            else
            {
                currentMusicInfo.audioSource.volume = maxVol * musicVol;
            }
        }
        else if (currentMusicInfo.audioSource == music)
        {
            ResumeMusic(fadeIn, fadeTime);
        }
    }

    protected void ExecuteStopMusic(AudioSource music, bool fadeOut = false, float fadeTime = 5)
    {
        //Just to help me out when checking if the music should be stopped
        if (music.isPlaying == true)
        {
            if (fadeOut)
            {
                StartCoroutine(FadeAudioSource(music, fadeTime, 0.0f, music.volume, false));
            }
            else
            {
                music.Stop();
            }
        }//End of if
    }

    protected void ExecutePauseMusic(AudioSource music, bool fadeOut = false, float fadeTime = 5)
    {
        //Just to help me out when checking if the music should be paused
        if (music.isPlaying == true)
        {
            if (fadeOut)
            {
                StartCoroutine(FadeAudioSource(music, fadeTime, 0.0f, music.volume, true));
            }
            else
            {
                music.Pause();
            }
        }//End of if
    }

    #endregion

    #region <AmbienceScripts>

    #region <AddingInfoToAmbiences>
    protected void SetAmbienceActive(AudioSource amb, bool isActive)
    {
        for (int i = 0; i < ListOfAmbiences.Length; i++)
        {
            if (ListOfAmbiences[i].source == amb)
            {
                ListOfAmbiences[i].SetActive(isActive);
            }
        }
    }

    #endregion

    #region <AmbienceFunctions>

    #region <PlayAmbience Functions>
    //This is the only function that is needed to be called to play a single sound file
    public void PlayAmbience(Ambiences theAmbience, bool fadeIn = false, float fadeTime = 5)
    {
        switch (theAmbience)
        {
            //Currently doesn't fade in or out of this state
            case Ambiences.NIGHT:

                //Only the footsteps are played on Wednesday Night
                if (GH.currentWeekday == WeekDay.WEDNESDAY)
                {

                    ExecutePlayAmb(N_FootstepsAmb, footstepsVolume, fadeIn, fadeTime);

                }
                    //Only the party is played on Thursday Night
                else if (GH.currentWeekday == WeekDay.THURSDAY)
                {

                    ExecutePlayAmb(N_PartyAmb, partyVolume, fadeIn, fadeTime);

                }
                    //Friday Night only has the traffic ambience
                else if (GH.currentWeekday == WeekDay.FRIDAY)
                {

                    ExecutePlayAmb(N_TrafficAmb, trafficVolume, fadeIn, fadeTime);

                }
                    //Other days plays crickets
                else
                {

                    ExecutePlayAmb(N_CricketsAmb, cricketsVolume, fadeIn, fadeTime);

                }


                break;

            case Ambiences.OFFICE:

                //Sets the time to a random value to fit nicely
                if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
                {
                    OfficeRMAmb.time = Random.Range(5, 30);
                    ExecutePlayAmb(OfficeRMAmb, WS_RealityModeVolume, fadeIn, fadeTime);
                }
                else
                {
                    OfficeNMAmb.time = Random.Range(5, 30);
                    ExecutePlayAmb(OfficeNMAmb, WS_NormalModeVolume, fadeIn, fadeTime);
                }


                break;

            case Ambiences.RAIN:

                ExecutePlayAmb(RainAmb, rainVolume, fadeIn, fadeTime);


                break;

            case Ambiences.FEAR:

                ExecutePlayAmb(FearAmb, fearVolume, fadeIn, fadeTime);


                break;

            case Ambiences.DRIP:

                ExecutePlayAmb(DripAmb, dripVolume, fadeIn, fadeTime);


                break;

            case Ambiences.SAD:

                //Sets the time to a random value to fit nicely
                SadAmb.time = Random.Range(5, 7);
                ExecutePlayAmb(SadAmb, sadVolume, fadeIn, fadeTime);


                break;

            case Ambiences.FLIES:

                ExecutePlayAmb(FliesAmb, fliesVolume, fadeIn, fadeTime);

                break;

            case Ambiences.DAY:

                ExecutePlayAmb(DayAmb, dayVolume, fadeIn, fadeTime);

                break;

            case Ambiences.GE_KIDS:

                ExecutePlayAmb(GE_KidsPlayingAmb, GE_KidsPlayingVolume, fadeIn, fadeTime);

                break;

            case Ambiences.GE_WINDOW:

                ExecutePlayAmb(GE_OutsideWindowAmb, GE_OutsideWindowVolume, fadeIn, fadeTime);

                break;

            case Ambiences.GE_SEQUENCE:

                ExecutePlayAmb(GE_MoveToApartmentAmb, GE_SequenceVolume, fadeIn, fadeTime);

                break;

            case Ambiences.BE_MOVE_TOWARDS_DOOR:

                ExecutePlayAmb(BE_MoveTowardsDoorAmb, BE_MoveTowardsDoorStartVolume, fadeIn, fadeTime);

                break;

            case Ambiences.BE_CHAR_INPUT:

                ExecutePlayAmb(BE_CharInputAmb, BE_CharInputStartVolume, fadeIn, fadeTime);

                break;

            case Ambiences.BE_ZOOM_OUT:

                ExecutePlayAmb(BE_ZoomOutAmb, BE_ZoomOutVolume, fadeIn, fadeTime);

                break;

            case Ambiences.BE_SOUND_STORY:

                ExecutePlayAmb(BE_SoundStoryAmb, BE_SoundStoryVolume, fadeIn, fadeTime);

                break;

            case Ambiences.DC_NERVOUS:

                ExecutePlayAmb(DC_NervousAmb, DC_NervousVolume, fadeIn, fadeTime);

                break;

            case Ambiences.KW_DAY:

                ExecutePlayAmb(KW_DayAmb, KW_DayVolume, fadeIn, fadeTime);

                break;

            case Ambiences.KW_RAIN:

                ExecutePlayAmb(KW_RainAmb, KW_RainVolume, fadeIn, fadeTime);

                break;

            default:
                #if UNITY_EDITOR
                Debug.LogError("Hit Default Ambience Enum. No Ambience Played. This indicates either a nonexisting enum value is being played, or a null object is played.");
                #endif
                break;

        }//End of switch
    }
    #endregion

    #region <PauseAmbience Functions>
    //This is the function that handles what to do when trying to pause an ambience
    public void PauseAmbience(Ambiences theAmbience)
    {
        switch (theAmbience)
        {

            case Ambiences.NIGHT:

                ExecutePauseAmb(N_FootstepsAmb);
                ExecutePauseAmb(N_PartyAmb);
                ExecutePauseAmb(N_TrafficAmb);
                ExecutePauseAmb(N_CricketsAmb);

                break;

            case Ambiences.OFFICE:

                ExecutePauseAmb(OfficeNMAmb);
                ExecutePauseAmb(OfficeRMAmb);


                break;

            case Ambiences.RAIN:

                ExecutePauseAmb(RainAmb);


                break;

            case Ambiences.FEAR:

                ExecutePauseAmb(FearAmb);


                break;

            case Ambiences.DRIP:

                ExecutePauseAmb(DripAmb);


                break;

            case Ambiences.SAD:

                ExecutePauseAmb(SadAmb);
                break;

            case Ambiences.FLIES:

                ExecutePauseAmb(FliesAmb);

                break;

            case Ambiences.DAY:

                ExecutePauseAmb(DayAmb);

                break;

            case Ambiences.GE_KIDS:

                ExecutePauseAmb(GE_KidsPlayingAmb);

                break;

            case Ambiences.GE_WINDOW:

                ExecutePauseAmb(GE_OutsideWindowAmb);

                break;

            case Ambiences.GE_SEQUENCE:

                ExecutePauseAmb(GE_MoveToApartmentAmb);

                break;

            case Ambiences.BE_MOVE_TOWARDS_DOOR:

                ExecutePauseAmb(BE_MoveTowardsDoorAmb);

                break;

            case Ambiences.BE_CHAR_INPUT:

                ExecutePauseAmb(BE_CharInputAmb);

                break;

            case Ambiences.BE_ZOOM_OUT:

                ExecutePauseAmb(BE_ZoomOutAmb);

                break;

            case Ambiences.BE_SOUND_STORY:

                ExecutePauseAmb(BE_SoundStoryAmb);

                break;

            case Ambiences.DC_NERVOUS:

                ExecutePauseAmb(DC_NervousAmb);

                break;

            case Ambiences.KW_DAY:

                ExecutePauseAmb(KW_DayAmb);

                break;

            case Ambiences.KW_RAIN:

                ExecutePauseAmb(KW_RainAmb);

                break;

            default:
                #if UNITY_EDITOR
                Debug.LogError("Hit Default Ambience Enum. No Ambience Paused. This indicates either a nonexisting enum value is being played, or a null object is played.");
                #endif
                break;

        }//End of switch
    }

    //This is a function for resuming all ambiences that are paused and was active
    public void ResumeAllAmbiences( bool fadeIn = false, float fadeTime = 5)
    {
             for(int i = 0; i < ListOfAmbiences.Length; i++)
            {
                if (ListOfAmbiences[i].isActive)
                {
                    ExecutePlayAmb(ListOfAmbiences[i].source, ListOfAmbiences[i].maxVol, fadeIn, fadeTime);
                }
        }
    }

    #endregion

    #region <StopAmbience Functions>
    //This is the function that handles what to do when trying to stop an ambience
    public void StopAmbience(Ambiences theAmbience, bool fadeOut = false, float fadeTime = 5)
    {
        switch (theAmbience)
        {

            case Ambiences.NIGHT:


                ExecuteStopAmb(N_FootstepsAmb, fadeOut, fadeTime);
                ExecuteStopAmb(N_PartyAmb, fadeOut, fadeTime);
                ExecuteStopAmb(N_TrafficAmb, fadeOut, fadeTime);
                ExecuteStopAmb(N_CricketsAmb, fadeOut, fadeTime);
                    


                break;

            case Ambiences.OFFICE:

                ExecuteStopAmb(OfficeNMAmb, fadeOut, fadeTime);
                ExecuteStopAmb(OfficeRMAmb, fadeOut, fadeTime);


                break;

            case Ambiences.RAIN:

                ExecuteStopAmb(RainAmb, fadeOut, fadeTime);


                break;

            case Ambiences.FEAR:

                ExecuteStopAmb(FearAmb, fadeOut, fadeTime);


                break;

            case Ambiences.DRIP:

                ExecuteStopAmb(DripAmb, fadeOut, fadeTime);


                break;

            case Ambiences.SAD:

                ExecuteStopAmb(SadAmb, fadeOut, fadeTime);
                break;

            case Ambiences.FLIES:

                ExecuteStopAmb(FliesAmb, fadeOut, fadeTime);

                break;

            case Ambiences.DAY:

                ExecuteStopAmb(DayAmb, fadeOut, fadeTime);

                break;
            case Ambiences.GE_KIDS:

                ExecuteStopAmb(GE_KidsPlayingAmb, fadeOut, fadeTime);

                break;
            case Ambiences.GE_WINDOW:

                ExecuteStopAmb(GE_OutsideWindowAmb, fadeOut, fadeTime);

                break;
            case Ambiences.GE_SEQUENCE:

                ExecuteStopAmb(GE_MoveToApartmentAmb, fadeOut, fadeTime);

                break;

            case Ambiences.BE_MOVE_TOWARDS_DOOR:

                ExecuteStopAmb(BE_MoveTowardsDoorAmb, fadeOut, fadeTime);

                break;

            case Ambiences.BE_CHAR_INPUT:

                ExecuteStopAmb(BE_CharInputAmb, fadeOut, fadeTime);

                break;

            case Ambiences.BE_ZOOM_OUT:

                ExecuteStopAmb(BE_ZoomOutAmb, fadeOut, fadeTime);

                break;

            case Ambiences.BE_SOUND_STORY:

                ExecuteStopAmb(BE_SoundStoryAmb, fadeOut, fadeTime);

                break;

            case Ambiences.DC_NERVOUS:

                ExecuteStopAmb(DC_NervousAmb, fadeOut, fadeTime);

                break;

            case Ambiences.KW_DAY:

                ExecuteStopAmb(KW_DayAmb, fadeOut, fadeTime);

                break;

            case Ambiences.KW_RAIN:

                ExecuteStopAmb(KW_RainAmb, fadeOut, fadeTime);

                break;

            default:
                #if UNITY_EDITOR
                Debug.LogError("Hit Default Ambience Enum. No Ambience Stopped. This indicates either a nonexisting enum value is being played, or a null object is played.");
                #endif
                break;

        }//End of switch
    }

    public void StopAllNightAmb()
    {
        N_PartyAmb.Stop();
        N_TrafficAmb.Stop();
        N_FootstepsAmb.Stop();
        N_CricketsAmb.Stop();

    }
    #endregion

    #region <StopAll Variants>

    public void StopAllAmbiences(bool fadeOut = false, float fadeTime = 5)
    {
        //iterates through all the amiences
        for (int i = 0; i < ListOfAmbiences.Length; i++)
        {
            ExecuteStopAmb(ListOfAmbiences[i].source, fadeOut, fadeTime);
        }
        
        //need this since the night ambiences are all mixed together
        if (!fadeOut)
            StopAllNightAmb();
    }
    
    public void PauseAllAmbiences()
    {
        foreach(AmbienceInfo amb in ListOfAmbiences)
        {
            ExecutePauseAmb(amb.source);
        }
    }

    public void StopRoomDependentAmbiences(bool fade = false)
    {
        StopAmbience(Ambiences.DAY, fade, 1);
        StopAmbience(Ambiences.NIGHT, fade, 1);
        StopAmbience(Ambiences.RAIN, fade, 1);
        StopAmbience(Ambiences.DRIP, fade, 1);
    }
    #endregion

    #region <SpecialTransitions>
    //This function allows for smooth transitions when the player is entering or exiting the forced sleep
    public void TransitionToForcedSleepAmbience()
    {
        musicPrevented = true;
        PauseCurrentMusic(true, 3);
        PlayAmbience(Ambiences.SAD, true, 3);
    }

    //This function should be used for when the player awakens from the forced sleep state
    public void ForcedSleepToNormalMusic()
    {
        musicPrevented = false;
        StopAmbience(Ambiences.SAD, true, 3);

        if (GH.CurrentRoom != null)
        {
            PlayMusic(Musics.APARTMENT, true, 5);
        }
    }
        #endregion



    #endregion

    #region <ExecuteAmbienceFunctions>

    protected void ExecutePlayAmb(AudioSource amb, float maxVol, bool fadeIn = false, float fadeTime = 5)
    {
        if (amb.isPlaying == false)
        {
            amb.Play();

            if (fadeIn)
            {
                StartCoroutine(FadeAudioSource(amb, fadeTime, (maxVol * ambienceVol), 0));
            }
            else
            {
                amb.volume = maxVol * ambienceVol;
            }
            SetAmbienceActive(amb, true);
        }
    }

    protected void ExecutePauseAmb(AudioSource amb)
    {
        if(amb.isPlaying == true)
        {
            amb.Pause();
            SetAmbienceActive(amb, true);
        }
    }

    protected void ExecuteStopAmb(AudioSource amb, bool fadeOut = false, float fadeTime = 5)
    {
        if (amb.isPlaying == true)
        {
            if (fadeOut)
            {
                StartCoroutine(FadeAudioSource(amb, fadeTime, 0.0f, amb.volume, false));
            }
            else
            {
                amb.Stop();
                SetAmbienceActive(amb, false);
            }
        }//End of if
    }

    #endregion

    #endregion

    #region <Special Methods>

    private void Update()
    {
        timeAtCurrentFrame = Time.realtimeSinceStartup;
        deltaTime = timeAtCurrentFrame - timeAtLastFrame;
        timeAtLastFrame = timeAtCurrentFrame;


        //This maintains the volume of the current two BE ambiences before the gs ambience
        if(BE_isPlayingPreMovieAmbs)
        {

            if (BE_MoveTowardsDoorAmb.volume < BE_MoveTowardsDoor_TargetVol - BE_AmbVolumeDeadZone)
            {
                BE_MoveTowardsDoorAmb.volume += Time.deltaTime * BE_PreMovieAmbs_VolChangeMod;
                Debug.Log("Increasing Move To Door Vol");
            }
            else if (BE_MoveTowardsDoorAmb.volume > BE_MoveTowardsDoor_TargetVol + BE_AmbVolumeDeadZone)
            {
                BE_MoveTowardsDoorAmb.volume -= Time.deltaTime * BE_PreMovieAmbs_VolChangeMod;
                Debug.Log("Decreasing Move To Door Vol");
            }

            if (BE_CharInputAmb.volume < BE_CharInput_TargetVol - BE_AmbVolumeDeadZone)
            {
                
                BE_CharInputAmb.volume += Time.deltaTime * BE_PreMovieAmbs_VolChangeMod;
            }
            else if (BE_CharInputAmb.volume > BE_CharInput_TargetVol + BE_AmbVolumeDeadZone)
            {
                BE_CharInputAmb.volume -= Time.deltaTime * BE_PreMovieAmbs_VolChangeMod;
            }
        }
    }
    #endregion

    #region <Corouitines>

    #region <Fade Function>

    public void DoFade(AudioSource soundToFade, float fadeTime, float finalVolume, float startVolume, bool shouldPause, bool shouldStop = true)
    {
        StartCoroutine(FadeAudioSource(soundToFade, fadeTime, finalVolume, startVolume, shouldPause, shouldStop));
    }

    //---- Based on https://forum.unity.com/threads/fading-audio-in-and-out.335031/ ----//

    //*Fades the volume of audioclips over time
    protected IEnumerator FadeAudioSource(AudioSource soundToFade, float fadeTime = 3, float finalVolume = 1, float startVolume = 0, bool shouldPause = false, bool shouldStop = true)
    {
        Fade fadeType = (startVolume < finalVolume ? Fade.UP : Fade.DOWN);
        float currentVol = startVolume;
        float step = ((fadeType == Fade.UP) ? (finalVolume - startVolume) / fadeTime : (startVolume - finalVolume) / fadeTime);

        if (fadeTime <= 0)
        {
            Debug.Log("FadeTime was less that or equal to 0! Setting FadeTime to default value 3");
            fadeTime = 3.0f;
        }


        if (fadeType == Fade.UP)
        {
            soundToFade.volume = startVolume;

            while (currentVol <= finalVolume && soundToFade.isPlaying)
            {
                currentVol = soundToFade.volume;
                currentVol += step * deltaTime;
                soundToFade.volume = currentVol;
                yield return null;
            }
        }
        else if (fadeType == Fade.DOWN)
        {
            float time = 0;
            while (soundToFade.volume > finalVolume && soundToFade.isPlaying)
            {
                currentVol = soundToFade.volume;
                currentVol -= step * deltaTime;
                soundToFade.volume = currentVol;
                time += Time.deltaTime;

                if (currentVol <= 0.01)
                {
                    if (shouldPause)
                    {
                        soundToFade.Pause();
                    }
                    else
                    {
                        soundToFade.Stop();
                        SetAmbienceActive(soundToFade, false);
                    }
                }
                    
                yield return null;
            }

            if(!shouldPause && shouldStop)
            {
                soundToFade.Stop();
            }
        }

        yield return null;
    }
    #endregion


    #endregion

    #region <Setters>
    public void ResetAmbiences()
    {
        for (int i = 0; i < ListOfAmbiences.Length; i++)
        {
            if(!ListOfAmbiences[i].source.isPlaying)
            {
                ListOfAmbiences[i].SetActive(false);
            }
        }
    }

    public void FadeGEMusicToHalf()
    {
        if(GE_ClearSkiesMusic.isPlaying)
        {
            DoFade(GE_ClearSkiesMusic, 3, GE_ClearSkiesMusic.volume/1.7f, GE_ClearSkiesMusic.volume, false, false);
        }
    }

    public void FadeGEMusicToNormal()
    {
        if (GE_ClearSkiesMusic.isPlaying)
        {
            DoFade(GE_ClearSkiesMusic, 3, clearSkiesVolume * musicVol, GE_ClearSkiesMusic.volume, false);
        }
    }
    #endregion

    #region <SpecialSequence>
    public void StartCDFinaleMusicSeq()
    {
        StartCoroutine("CDFinaleMusicSequence");
    }

    private IEnumerator CDFinaleMusicSequence()
    {
        isInCallDadSeq = true;
        PauseCurrentMusic(true, 8);
        yield return new WaitForSeconds(8);
        PlayMusic(Musics.CALL_DAD, true, 3);
        GH.NarrationTextRef.SetCanPlayNormalTexts(false);
        GH.TextTreeRef.canGetTextTrees = false;
        yield return new WaitForSeconds(NM_CD_Finale_Music.clip.length);
        GH.NarrationTextRef.SetCanPlayNormalTexts(true);
        GH.TextTreeRef.canGetTextTrees = true;
        PlayMusic(Musics.APARTMENT, true, 1);
        isInCallDadSeq = false;
        yield return null;
    }

    public void StopCDFinaleMusicSeq()
    {
        if (isInCallDadSeq)
        {
            GH.NarrationTextRef.SetCanPlayNormalTexts(true);
            GH.TextTreeRef.canGetTextTrees = true;
            StopCoroutine("CDFinaleMusicSequence");
            isInCallDadSeq = false;
        }
    }

    public void StartBELetterSceneMusicSeq()
    {
        StartCoroutine("BELetterSceneMusicSequence");
    }

    private IEnumerator BELetterSceneMusicSequence()
    {
        isInBELetterSceneSeq = true;
        yield return new WaitForSeconds(4);
        PlayMusic(Musics.BE_LETTERSCENE_INTRO);
        yield return new WaitForSeconds(BE_LetterScene_Intro_Music.clip.length);
        PlayMusic(Musics.BE_LETTERSCENE_LOOP);
        isInBELetterSceneSeq = false;
        yield return null;
    }

    public void StopBELetterSceneMusic()
    {
        if (isInBELetterSceneSeq)
        {
            StopCoroutine("BELetterSceneMusicSequence");
        }
        StopCurrentMusic(true, 3.5f);
        SFXRef.PlayBE_LetterFP_PutAway();
    }

    //Functions for a small little edge case in the ending sequence
    public void PlayBEPreMovieAmbiences()
    {
        //Always starts with the same vol
        PlayAmbience(Ambiences.BE_MOVE_TOWARDS_DOOR);
        PlayAmbience(Ambiences.BE_CHAR_INPUT);
        BE_CharInputEnded();

        BE_isPlayingPreMovieAmbs = true;
    }

    public void BE_CharInputGiven()
    {
        BE_MoveTowardsDoor_TargetVol = 0;
        BE_CharInput_TargetVol = BE_CharInputVolume;

        Debug.Log("Setting Char input VOL to 1");

    }

    public void BE_CharInputEnded()
    {

        BE_MoveTowardsDoor_TargetVol = BE_MoveTowardsDoorVolume;
        BE_CharInput_TargetVol = 0;

        Debug.Log("Setting Move To Door VOL to 1");

    }

    public void BE_TransitionIntoZoomOutMusic()
    {
        BE_isPlayingPreMovieAmbs = false;
        StopAllAmbiences(true, 3);
        PlayAmbience(Ambiences.BE_ZOOM_OUT);
    }
    #endregion

    #region <Save/LoadVolume>

    //Function for valume save/load
    public void LoadVolumeValues()
    {
        masterVol = PlayerPrefs.GetFloat("MasterVol");
        voiceVol = PlayerPrefs.GetFloat("VoiceVol");
        musicVol = PlayerPrefs.GetFloat("MusicVol");
        sfxVol = PlayerPrefs.GetFloat("SFXVol");
        ambienceVol = PlayerPrefs.GetFloat("AmbienceVol");

        //Added this because there might be zero values assigned in the prefs, which can upset the volume
        if (masterVol == 0.0f && voiceVol == 0.0f && musicVol == 0.0f && sfxVol == 0.0f && ambienceVol == 0.0f)
        {
            Debug.Log("All volumes were zero, resetting to defaults...");
            masterVol = 0.7f;
            voiceVol = 0.9f;
            musicVol = 0.5f;
            sfxVol = 0.7f;
            ambienceVol = 0.7f;

            PlayerPrefs.SetFloat("MasterVol", masterVol);
            PlayerPrefs.SetFloat("VoiceVol", voiceVol);
            PlayerPrefs.SetFloat("MusicVol", musicVol);
            PlayerPrefs.SetFloat("SFXVol", sfxVol);
            PlayerPrefs.SetFloat("AmbienceVol", ambienceVol);

            PlayerPrefs.Save();
        }

        //Doing the actual volume setting here
        AudioListener.volume = masterVol;
    }

    public void SaveMasterVol(float value)
    {
        masterVol = value;

        PlayerPrefs.SetFloat("MasterVol", masterVol);

        PlayerPrefs.Save();

        AudioListener.volume = masterVol;
    }

    public void SaveVoiceVol(float value)
    {
        if(GH.WrapperRef != null && GH.WrapperRef.GameHUDScript != null && GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray.Length > 0)
        {
            GH.WrapperRef.GameHUDScript.currentNarrationVoiceArray[0].volume = GH.SoundRef.VoiceRefHandler.VoiceMaxVolume * value;
        }

        voiceVol = value;
        PlayerPrefs.SetFloat("VoiceVol", voiceVol);

        PlayerPrefs.Save();
    }

    public void SaveMusicVol(float value)
    {
        musicVol = value;
        PlayerPrefs.SetFloat("MusicVol", musicVol);
        PlayerPrefs.Save();

        if (currentMusicInfo.audioSource != null)
        {
            #region <RechangesVol>
            if (currentMusicInfo.audioSource.isPlaying == true)
            {
                currentMusicInfo.audioSource.volume = currentMusicInfo.maxVolume * musicVol;
            }

            if (NM_PauseMusic.isPlaying == true)
            {
                NM_PauseMusic.volume = (NM_PauseMusicVolume * musicVol);
            }
            #endregion
        }
    }

    public void SaveSfxVol(float value)
    {
        if (SFXRef != null)
        {
            if (SFXRef.CurrentlyPlayingSFX != null)
            {
                var tempList = SFXRef.CurrentlyPlayingSFX.ToArray();

                for (int i = 0; i < tempList.Length; i++)
                {
                    tempList[i].source.volume = tempList[i].maxVol * value;
                }
            }
        }

        sfxVol = value;
        PlayerPrefs.SetFloat("SFXVol", sfxVol);
        PlayerPrefs.Save();
    }

    public void SaveAmbienceVol(float value)
    {
        if(ListOfAmbiences != null)
        {
            if (ListOfAmbiences.Length > 0)
            {
                for (int i = 0; i < ListOfAmbiences.Length; i++)
                {
                    if (ListOfAmbiences[i].source.isPlaying)
                    {
                        ListOfAmbiences[i].source.volume = ListOfAmbiences[i].maxVol * value;
                    }
                }
            }
        }


        ambienceVol = value;
        PlayerPrefs.SetFloat("AmbienceVol", ambienceVol);
        PlayerPrefs.Save();
    }
    #endregion

    #region <Properties>
    public bool MusicPrevented
    {
        get { return musicPrevented; }
        set { musicPrevented = value; }
    }

    public bool IsInCallDadSeq
    {
        get { return isInCallDadSeq; }
    }

    public MusicInfo CurrentMusicInfo
    {
        get { return currentMusicInfo; }
        set { currentMusicInfo = value; }
    }
    #endregion

    #region <MainMenuMethods>
    public void PrepareForMainMenuSound()
    {
        StopAllMusicAndAmbience(false);

        //This is due to the function above having a edge case for playing the apartment music once
        NM_A_EW_Intro_Music.Stop();
    }

    public void PlayMainMenuSound()
    {
        if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY)
        {
            if (GH.WrapperRef.rmHasPlayedRealityIntro == true)
            {
                PlayMusic(Musics.NM_THEME, false, 5);
            }

        }
        else
        {
            PlayMusic(Musics.NM_THEME, false, 5);
        }
        
    }

    public void StopMainMenuSound(bool fadeOut = true, float fadeTime = 3) { StopCurrentMusic(fadeOut, fadeTime); }

    public void PlayPauseMenuSound()
    {

        if (GH.ThemeHandlerRef.CurrentTheme != Theme.REALITY)
        {

            NM_PauseMusic.volume = NM_PauseMusicVolume * musicVol;
            NM_PauseMusic.Play();
        }
        else
        {

            NM_PauseMusic.volume = NM_PauseMusicVolume * musicVol;
            NM_PauseMusic.Play();

        }
    }

    public void StopPauseMenuSound (bool doFade)
    {
        if(doFade)
        {
            StopMusic(Musics.NM_PAUSE, false, 5);
        }
        else
        {
            StopMusic(Musics.NM_PAUSE, false, 5);
        }
    }

    //These two are the way we want to play and stop music. For the main two methods above, its mostly due to a constant stream of bugs on that part in particular
    public void StopAllMusicAndAmbience(bool fadeOut = false, float fadeTime = 5)
    {
        StopCurrentMusic(fadeOut, fadeTime);
        StopAllAmbiences(fadeOut, fadeTime);
    }

    public bool GetIsMovieMusicPlaying()
    {
        return BE_MovieMusic.isPlaying;
    }
    #endregion

    #endregion
}
