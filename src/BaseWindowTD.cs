/*
 * Animates a window sprite from the weather that GameHandler reports. In CALM_CLEAR weather it
 * spawns a shine prefab after a random delay under a random ShineLocations anchor, and in RAIN
 * weather it swaps among loaded rain sprites every 0.3 s. UpdateWindowSprite picks the base sprite
 * for clear states and loads a rain sheet for rain states. The sheet paths are unset here;
 * subclasses fill them in Awake after base Awake has found GameHandler and the SpriteRenderer.
 */
using UnityEngine;

public class BaseWindowTD : MonoBehaviour {
    public enum WindowState {CLEAR_MORNING, CLEAR_DAY, CLEAR_NIGHT, RAIN_MORNING, RAIN_DAY, RAIN_NIGHT}
    public WindowState currentState;
    protected string windowSheetPath;
    protected SpriteRenderer rendererRef;

    protected string windowRainDayPath;
    protected string windowRainNightPath;
    protected Sprite[] rainSprites;
    /// <summary>
    /// Entering a rain state sets this to the max, so the first rain frame swaps the sprite at
    /// once.
    /// </summary>
    protected float nextRainSpriteCounter = 0.0f;
    protected float nextRainSpriteCounterMax = 0.3f;

    public GameObject[] ShineLocations = new GameObject[4];

    protected GameHandler GH;
    protected float createShineCounter = 0.0f;
    /// <summary>
    /// Starts at zero, so the first CALM_CLEAR frame spawns a shine; later delays are drawn between
    /// the two bounds below.
    /// </summary>
    protected float createShineCounterMax = 0.0f;
    protected float createShineCounterMaxMin = 1.0f;
    protected float createShineCounterMaxMax = 3.0f;

    public virtual void Awake() {
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        rendererRef = GetComponent<SpriteRenderer>();
    }

    void Update() {
        // The branch follows GameHandler's weather, not currentState, so loaded rain sprites keep
        // cycling in RAIN weather even after a clear state is set.
        if (GH.GetWeather() == myNamespace.Weathers.CALM_CLEAR) {

            // code to make shine appear randomly on window sprites
            createShineCounter += Time.deltaTime;

            if (createShineCounter >= createShineCounterMax) {
                CreateShine();

                createShineCounter = 0.0f;
                // Example: a draw of 2.4 means the next shine comes after 2.4 s of clear weather;
                // the counter pauses while the weather differs.
                createShineCounterMax = Random.Range(createShineCounterMaxMin, createShineCounterMaxMax);
            }

        } else if (GH.GetWeather() == myNamespace.Weathers.RAIN) {
            if (rainSprites != null) {
                nextRainSpriteCounter += Time.deltaTime;

                if (nextRainSpriteCounter >= nextRainSpriteCounterMax) {

                    Sprite previousSprite = rendererRef.sprite;

                    // Makes at most rainSprites.Length random picks, stopping at the first that
                    // differs from the previous sprite; a one-sprite sheet never changes.
                    for (int i = 0; i < rainSprites.Length; i++) {
                        rendererRef.sprite = rainSprites[Random.Range(0, rainSprites.Length)];

                        if (rendererRef.sprite != previousSprite)
                            break;
                    }

                    nextRainSpriteCounter = 0.0f;
                }
            }
        }
    }

    public void UpdateWindowSprite(WindowState newState) {
        // An equal state returns without loading anything; currentState starts at its serialized
        // value, CLEAR_MORNING unless set.
        if (currentState != newState) {

            // Sheet indices: 1 is morning, 2 is day, 0 is night, in the order Resources.LoadAll
            // returns them; rain states leave the sprite for the rain cycle.
            Sprite[] sprites = Resources.LoadAll<Sprite>(windowSheetPath);
            
            if (newState == WindowState.CLEAR_MORNING) {
                rendererRef.sprite = sprites[1];
            } else if (newState == WindowState.CLEAR_DAY) {
                rendererRef.sprite = sprites[2];
            } else if (newState == WindowState.CLEAR_NIGHT) {
                rendererRef.sprite = sprites[0];
            }

            if (newState == WindowState.RAIN_DAY || newState == WindowState.RAIN_MORNING) {
                rainSprites = Resources.LoadAll<Sprite>(windowRainDayPath);
                nextRainSpriteCounter = nextRainSpriteCounterMax;
            }
            if (newState == WindowState.RAIN_NIGHT) {
                rainSprites = Resources.LoadAll<Sprite>(windowRainNightPath);
                nextRainSpriteCounter = nextRainSpriteCounterMax;
            }

            currentState = newState;
        }
    }

    public void CreateShine() {
        GameObject tempShineObj = null;

        if (currentState == WindowState.CLEAR_DAY || currentState == WindowState.RAIN_DAY) {
            tempShineObj = Instantiate(Resources.Load("Prefabs/RoomAssets/Window/WindowShineDay")) as GameObject;
        } else if (currentState == WindowState.CLEAR_MORNING || currentState == WindowState.RAIN_MORNING) {
            tempShineObj = Instantiate(Resources.Load("Prefabs/RoomAssets/Window/WindowShineMorning")) as GameObject;
        } else if (currentState == WindowState.CLEAR_NIGHT || currentState == WindowState.RAIN_NIGHT) {
            tempShineObj = Instantiate(Resources.Load("Prefabs/RoomAssets/Window/WindowShineNight")) as GameObject;
        }

        if (tempShineObj != null) {
            // worldPositionStays false makes the shine take the anchor's local position, rotation
            // and scale.
            tempShineObj.transform.SetParent(ShineLocations[Random.Range(0, ShineLocations.Length)].transform, false);
        } else {
            Debug.LogWarning("Could not create Shine on Window. WindowBase/CreateShine() could not find appropriate sprite.");
        }
    }
}
