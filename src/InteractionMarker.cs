/*
 * Drives a UI marker beside an interaction menu. It eases its anchored position toward a target
 * set by MoveToSelection or MoveToIdle. While the menu takes interaction, it fades its image alpha
 * by player distance or eye-tracker gaze and runs side particle effects at full alpha. MenuRef
 * must be set before Start, which reads the menu's game handler. On Sundays outside the REALITY
 * theme, a circle marker shows once after six seconds of active menu time while not in the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractionMarker : MonoBehaviour {

    protected InteractionMenu menuRef;

    public GameObject playerRef;
    public GameObject particleLeftGO;
    public GameObject particleRightGO;

    protected ParticleSystem particleLeft;
    protected ParticleSystem particleRight;

    protected Vector2 moveTowards;

    public Animator circleMarkerAnimRef;
    private float circleMarkerCounter;
    private bool canShownCircleMarker;

    protected float particleActivationThreshold = 1f;
    protected float alphaIdle;
    protected float alphaActive;

    protected float idleDistance;
    protected float activeDistance;
    protected float xMove = -3f;

    protected float markerSpeedMultiplier = 10f;

    protected bool canShowParticles = true;
    protected bool fadeInOutInstantly;

    private float circleMarkerCounterMax = 6f;

    public GazeTracker gazeTrackerRef;

    protected float fadeOutTime = 0.2f;

    private void Awake() {
        particleLeft = particleLeftGO.GetComponent<ParticleSystem>();
        particleRight = particleRightGO.GetComponent<ParticleSystem>();
        ToggleParticleSystems(false);
    }

    private void Start() {
        alphaIdle = 0.1f;
        alphaActive = 1f;
        idleDistance = 5f;
        activeDistance = 2.3f;

        GetComponent<Image>().CrossFadeAlpha(alphaIdle, 0f, false);

        if (menuRef.GH.currentWeekday == myNamespace.WeekDay.SUNDAY && menuRef.GH.ThemeHandlerRef.CurrentTheme != myNamespace.Theme.REALITY) {
            canShownCircleMarker = true;
        } else {
            canShownCircleMarker = false;
        }
    }

    private void Update() {

        if (playerRef == null) {
            playerRef = GameObject.FindGameObjectWithTag("Player");
        }
        if(Vector2.Distance(GetComponent<RectTransform>().anchoredPosition, moveTowards) > 0.1f) {
            Vector2 newPos = GetComponent<RectTransform>().anchoredPosition;
            // A lerp factor of deltaTime × 10 closes about a sixth of the remaining gap per frame
            // at 60 fps, giving an eased approach that stops within 0.1 units.
            newPos.x = Mathf.Lerp(newPos.x, moveTowards.x, Time.deltaTime * markerSpeedMultiplier);
            newPos.y = Mathf.Lerp(newPos.y, moveTowards.y, Time.deltaTime * markerSpeedMultiplier);

            GetComponent<RectTransform>().anchoredPosition = newPos;
        }

       
        if (menuRef.Selections.canTakeInteraction && menuRef.isMenuActive) {

            float newAlpha = CalculateAlpha();

            // The threshold 1 equals alphaActive, the maximum, so particles run only at full alpha
            // and only while ShowMarker has allowed them.
            if (newAlpha >= particleActivationThreshold && canShowParticles) {
                ToggleParticleSystems(true);
            } else {
                ToggleParticleSystems(false);
            }

            if (canShownCircleMarker && !menuRef.isInMenu) {
                circleMarkerCounter += Time.deltaTime;
                if (circleMarkerCounter >= circleMarkerCounterMax) {
                    circleMarkerAnimRef.SetTrigger("Show");
                    canShownCircleMarker = false;
                }
            }

            GetComponent<Image>().CrossFadeAlpha(newAlpha, 0.5f, false);
        } else {

            if (fadeInOutInstantly) {
                GetComponent<Image>().CrossFadeAlpha(0f, 0f, false);
            } else {
                GetComponent<Image>().CrossFadeAlpha(0f, fadeOutTime, false);
            }
        }

    }

    public void ShowMarker() {
        canShowParticles = true;
    }

    public void HideMarker(bool instantly) {
        canShowParticles = false;
        fadeInOutInstantly = instantly;
        ToggleParticleSystems(false);
    }

    public float CalculateAlpha() {

        float distance = Vector3.Distance(menuRef.coord.transform.position, playerRef.transform.position);
        float finalPercent = 0f;

        if (menuRef.GH.CameraRef.eyeXHost.UserPresence == EyeXUserPresence.Present && gazeTrackerRef.gazeAwareRef.HasGaze) {
            // While the eye tracker reports the user present and gazing at the marker, alpha
            // becomes the image colour's alpha plus 0.1, before clamping, instead of following
            // distance.
            finalPercent = GetComponent<Image>().color.a + 0.1f;
        } else { 
            if (distance < activeDistance) { distance = activeDistance; }

            if (distance > idleDistance) { distance = idleDistance; }

            distance = idleDistance - distance;

            // With the Start values, distance is clamped to 2.3–5 and inverted. For example, 3.65
            // units gives (5 − 3.65) / 2.7 = 0.5, 2.3 or closer gives 1, and 5 or farther gives 0,
            // which is then raised to the 0.1 idle floor.
            finalPercent = distance / (idleDistance - activeDistance);
        }
        
        if (finalPercent > alphaActive) { finalPercent = alphaActive; }
        if (finalPercent < alphaIdle) { finalPercent = alphaIdle; }

        return finalPercent;
    }

    public void MoveToSelection(int selection) {
        // x is the player's screen x plus the menu's X offset and a fixed −3 shift. y steps down
        // by SpaceBetweenItems per selection index from the player's screen y plus the Y offset.
        moveTowards = new Vector2(menuRef.PlayerScreenPos.x + menuRef.OffSetX + xMove, (selection * -menuRef.SpaceBetweenItems) + menuRef.OffSetY + menuRef.PlayerScreenPos.y);
    }

    public void MoveToIdle() {
        moveTowards = new Vector2(0f, 0f);
    }

    public InteractionMenu MenuRef {
        get { return menuRef; }
        set { menuRef = value; }
    }

    /// <summary>
    /// Play is called only when enabling and only if not already playing. Disabling only switches
    /// emission off, so particles already emitted play out.
    /// </summary>
    public void ToggleParticleSystems(bool enabled) {
        if (enabled) {
            if (!particleLeft.isPlaying) { particleLeft.Play(); }
            if (!particleRight.isPlaying) { particleRight.Play(); }
        }

        ParticleSystem.EmissionModule emission = particleLeft.emission;
        emission.enabled = enabled;
        emission = particleRight.emission;
        emission.enabled = enabled;
    }
}
