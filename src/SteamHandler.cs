/*
 * Connects the game to Steam through Steamworks.NET. Start makes sure a SteamManager object exists
 * and, if Steam initialized, registers a callback that opens the pause menu when the Steam overlay
 * opens. Other scripts call the remaining methods to read the player's Steam name or to unlock one
 * achievement each. The name and achievement methods check SteamManager.Initialized first and do
 * nothing useful when Steam is unavailable.
 */
using Steamworks;
using UnityEngine;

public class SteamHandler : MonoBehaviour
{
    public GameHandler GH;
    public GameObject SteamHandlerGO;
    /// <summary>
    /// Kept in a field so the registration stays referenced for as long as this component lives.
    /// </summary>
    protected Callback<GameOverlayActivated_t> gameOverlayActivated_Call;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Steam build created, initializing Steam class...");
        CreateSteamHandlerGO();

        if (SteamManager.Initialized)
        {
            // Registered only when Steam initialized; otherwise overlay events are never handled
            // here.
            gameOverlayActivated_Call = Callback<GameOverlayActivated_t>.Create(OnGameOverlayToggled);
        }
    }


    void CreateSteamHandlerGO()
    {
        // can only have one in each scene.
        if (SteamHandlerGO == null)
        {
            // Created only when no object is assigned, so a scene holds a single SteamManager
            // object.
            SteamHandlerGO = new GameObject();
            SteamHandlerGO.name = "SteamManager";
            SteamHandlerGO.AddComponent<SteamManager>();
        }
    }



    void OnGameOverlayToggled(GameOverlayActivated_t callInfo)
    {
        // m_bActive is nonzero when the overlay opens, so the pause menu is created on opening and
        // not on closing; the null checks skip it when there is no wrapper.
        if(GH != null && GH.WrapperRef != null && callInfo.m_bActive != 0)
        {
            GH.WrapperRef.CreatePauseMenu();
        }
    }

    public string GetSteamPlayerName()
    {
        // Returns null outside a Steam build or before Steam initializes, so callers must handle
        // null; GH must be assigned.
        if (GH.GetIsSteamBuild() && SteamManager.Initialized)
        {
            return SteamFriends.GetPersonaName();
        }
        else
        {
            return null;
        }
    }
    public void GE_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            // SetAchievement marks the achievement locally, and StoreStats sends the change to
            // Steam.
            SteamUserStats.SetAchievement("GE");
            SteamUserStats.StoreStats();
        }
    }

    public void GEPhoneCall_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("C_CALL");
            SteamUserStats.StoreStats();
        }
    }

    public void BEAlt_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("BE_ALT");
            SteamUserStats.StoreStats();
        }
    }

    public void BEBath_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("BE_BATH");
            SteamUserStats.StoreStats();
        }
    }

    public void CallDad_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("D_CALL");
            SteamUserStats.StoreStats();
        }
    }

    public void ForcedSleep_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("FORCED_SLEEP");
            SteamUserStats.StoreStats();
        }
    }

    public void StayedHomeFirst_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("STAYED_HOME_FIRST");
            SteamUserStats.StoreStats();
        }
    }

    public void SilencedWhite_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("SILENCED_WHITE");
            SteamUserStats.StoreStats();
        }
    }

    public void ReturnedFriNM_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("RETURN_FRI_NM");
            SteamUserStats.StoreStats();
        }
    }

    public void AmyChatRM_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("A_CHAT_RM");
            SteamUserStats.StoreStats();
        }
    }

    public void EatMonNM_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("EAT_MON_NM");
            SteamUserStats.StoreStats();
        }
    }

    public void JennyChatNM_SetAchiev()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("J_CHAT_NM");
            SteamUserStats.StoreStats();
        }
    }

}
