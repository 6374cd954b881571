/*
 * Options panel that fills its sliders and toggles from current settings on Start and writes each
 * change back. Volume changes go to GH.SoundRef. Full screen and vsync go to Unity's Screen and
 * QualitySettings and are saved to PlayerPrefs. Camera shake and tutorial voice go through GH. Its
 * animator runs in unscaled time so it still animates while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour
{
    /// <summary>
    /// GH and HolderRef are assigned by MenuBase.CreateOptions; GH must be set before Start calls
    /// LoadSettings.
    /// </summary>
    public GameHandler GH;
    public MenuBase HolderRef;
    public Animator animRef;

    public Slider masterSlider, voiceSlider, musicSlider, sfxSlider, ambienceSlider;
    public Toggle fullScreenToggle, vSyncToggle, camShakeToggle, tutorialVOToggle;

    void Start ()
    {
        // Unscaled mode lets the Show animation play while Time.timeScale is 0 under the pause
        // menu.
        animRef.updateMode = AnimatorUpdateMode.UnscaledTime;
        LoadSettings();
        animRef.SetTrigger("Show");
    }

    public void LoadSettings()
    {
        Debug.Log("Loading Settings...");
        masterSlider.value = GH.SoundRef.masterVol;
        voiceSlider.value = GH.SoundRef.voiceVol;
        musicSlider.value = GH.SoundRef.musicVol;
        sfxSlider.value = GH.SoundRef.sfxVol;
        ambienceSlider.value = GH.SoundRef.ambienceVol;

        fullScreenToggle.isOn = Screen.fullScreen;
        // A vSyncCount of 0 shows as off; any other count shows as on.
        vSyncToggle.isOn = QualitySettings.vSyncCount == 0 ? false : true;
        // Both toggles default to on when the keys have never been saved.
        camShakeToggle.isOn = PlayerPrefsX.GetBool("IsCamShake", true);
        tutorialVOToggle.isOn = PlayerPrefsX.GetBool("TutorialVOEnabled", true);
    }

    public void MasterVolumeChange(float value)
    {
        GH.SoundRef.SaveMasterVol(value);
    }

    public void VoiceVolumeChange(float value)
    {
        GH.SoundRef.SaveVoiceVol(value);
    }

    public void MusicVolumeChange(float value)
    {
        GH.SoundRef.SaveMusicVol(value);
    }

    public void SFXVolumeChange(float value)
    {
        GH.SoundRef.SaveSfxVol(value);
    }

    public void AmbienceVolumeChange(float value)
    {
        GH.SoundRef.SaveAmbienceVol(value);
    }

    public void FullScreenToggle(bool value)
    {
        GH.WrapperRef.PlayClickButtonSFX();
        
        Screen.fullScreen = value;
        PlayerPrefsX.SetBool("IsFullScreen", value);

        PlayerPrefs.Save();
    }

    public void VSyncToggle(bool value)
    {
        GH.WrapperRef.PlayClickButtonSFX();

        // On maps to one sync per frame and off to 0, and the count is stored as an int, not
        // through PlayerPrefsX.
        QualitySettings.vSyncCount = (value) ? 1 : 0;
        PlayerPrefs.SetInt("IsVSync", QualitySettings.vSyncCount);
        PlayerPrefs.Save();
    }

    public void CamShakeToggle(bool value)
    {
        GH.WrapperRef.PlayClickButtonSFX();

        GH.SetIsCamShake(value);

        // Turning shake off resets the camera to its rest position; turning it on reapplies the
        // current shake level.
        if(!value)
        {
            GH.CameraRef.ResetCameraPosition(true);
        }
        else
        {
            GH.CameraRef.UpdateCameraShakeLevel();
        }
    }

    public void TutorialVOToggle(bool value)
    {
        GH.WrapperRef.PlayClickButtonSFX();            

        GH.SetTutorialVOEnabled(value);
    }
}
