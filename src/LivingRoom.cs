/*
 * Living-room version of BaseRoom: Awake names the transform and sets the window light intensity
 * for day, morning and night. Start, after base Start, sets the lights without animation, writes
 * the current time to the night clock, plays first-entry narration once, and blacks out doorways
 * when sleeping is forced.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivingRoom : BaseRoom {
    protected AudioSource LivingAmb;
    public GameObject fallOutOfBedCoord;
    public GameObject bedSheetGO;
    public GameObject nightClockText;
    public GameObject ComputerVolumeGO;
    public GameObject BedVolumeGO;

    public override void Awake() {
        base.Awake();

        transform.name = "LivingRoom";

        windowDayIntensity = 2.2f;
        windowMorningIntensity = 4.6f;
        windowNightIntensity = 3.83f;
    }

    public override void Start() {
        base.Start();

        SetLightState(false, true);

        // set up night clock
        UpdateNightClockTime();

        // play the first entered sequence
        if (!GH.NarrationTextRef.firstEnteredLRCheck) {
            GH.NarrationTextRef.PlayFirstEnteredLR();
        }

        if (GH.InteractionChoiceRef.canOnlySleepInLR) {
            // Here the doorway fades in; the sleep-limit block below shows instantly.
            ComputerVolumeGO.GetComponent<ComputerVolume>().blackDoorwayScriptRef.ToggleBlack(true);
        }

        CheckForcedSleepDoorBlock();
    }

    public override void Update() {
        base.Update();
    }

    public override void SetLightState(bool animate = true, bool allowArtificialLights = true) {
        base.SetLightState(animate, allowArtificialLights);
    }

    public void UpdateNightClockTime() {
        if (nightClockText != null) {
            nightClockText.GetComponent<Text>().text = GH.FormatTime(GH.currentTime);
        }
    }

    public void CheckForcedSleepDoorBlock() {
        // Blocks only while no ending is set and mental fortitude is not above the sleep limit.
        if (GH.EndingHandlerRef.CurrentEnding == myNamespace.EndingTypes.NONE && !GH.MentalFortitudeHandlerRef.CheckIfMentalIsAboveSleepLimit()) {
            BedVolumeGO.GetComponent<BedVolume>().blackDoorwayScriptRef.ToggleBlack(true, true);
        }
    }
}
