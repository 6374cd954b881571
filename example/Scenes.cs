// Builds the engine scenes the code expects (splash, "Game", the six kitchen-window views), as the editor would have saved them.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        EngineHost.RegisterScene("Splash", BuildSplash);
        EngineHost.RegisterScene("Game", BuildGame);

        // KitchenWindowHolder.CreateScene finds only the root object of each view by name.
        RegisterWindowScene("KW_Morning_Clear", "KW_Morning_Scene");
        RegisterWindowScene("KW_Day_Clear", "KW_Day_Scene");
        RegisterWindowScene("KW_Evening_Clear", "KW_Evening_Scene");
        RegisterWindowScene("KW_Night_Clear", "KW_Night_Scene");
        RegisterWindowScene("KW_Day_Rain", "KW_DayRain_Scene");
        RegisterWindowScene("KW_Night_Rain", "KW_NightRain_Scene");
    }

    static void RegisterWindowScene(string sceneName, string rootName)
    {
        EngineHost.RegisterScene(sceneName, () => new GameObject(rootName));
    }

    // SplashHandler.cs: plays the movie, shows the load logo, then activates "Game".
    static void BuildSplash()
    {
        SplashHandler splash = new GameObject("SplashHandler").AddComponent<SplashHandler>();

        // Named apart from the "Game" objects, which are found by name.
        GameObject camera = new GameObject("SplashCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        splash.CameraGO = camera;

        GameObject movieHolder = new GameObject("MovieHolder");
        Material movieMaterial = new Material(Shader.Find("Unlit/Texture"));
        movieMaterial.mainTexture = new MovieTexture(); // ENGINE: Unity has no public constructor; a blank movie.
        movieHolder.AddComponent<MeshRenderer>().material = movieMaterial;
        splash.MovieHolderGO = movieHolder;

        GameObject loadingScreen = new GameObject("SplashLoadingScreen");
        splash.LoadingScreenGO = loadingScreen;

        GameObject loadLogo = Child(loadingScreen.transform, "LoadLogo");
        splash.LoadLogo = loadLogo;
        splash.loadLogoAnimRef = loadLogo.AddComponent<Animator>();
        // The logo's show clip raises Call_IsShowingLogo, which lets a press show the loading text.
        loadLogo.AddComponent<SplashLogoAnimInterface>().SplashHandlerRef = splash;
        splash.loadLogoAnimRef.AddClip("ShowAnim", 1.5f, null, new AnimationEvent { time = 1.0f, functionName = "Call_IsShowingLogo" });

        splash.loadLogoParticlesFront = Child(loadingScreen.transform, "ParticlesFront").AddComponent<ParticleSystem>();
        splash.loadLogoParticlesBack = Child(loadingScreen.transform, "ParticlesBack").AddComponent<ParticleSystem>();
        splash.loadingTextAnim = Child(loadingScreen.transform, "LoadingText").AddComponent<Animator>();
    }

    // GameHandler.cs Awake/Start/DelayedLoad, CameraHandler.cs, SoundHandler.cs (see Scenes.Sound.cs).
    static void BuildGame()
    {
        // Main Camera: CameraHandler, Camera (GameHUD.cs:125), screen fade, noise overlays.
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(0, 0, -10); // CameraHandler's home position
        Camera cam = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        CameraHandler cameraHandler = mainCamera.AddComponent<CameraHandler>();
        cameraHandler.cameraComponentRef = cam;
        cameraHandler.NarrationCoord = Child(mainCamera.transform, "NarrationCoord");
        cameraHandler.WhiteOutGO = NoiseOverlay("WhiteOut");
        cameraHandler.BlackOutGO = NoiseOverlay("BlackOut");

        // ScreenFade.Awake sets its renderer's material colour.
        GameObject screenFadeGO = Child(mainCamera.transform, "ScreenFade");
        screenFadeGO.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Sprites/Default"));
        ScreenFade screenFade = screenFadeGO.AddComponent<ScreenFade>();

        // GameHandler: child "Canvas" with the version text.
        GameObject gameHandlerGO = new GameObject("GameHandler");
        GameObject canvas = Child(gameHandlerGO.transform, "Canvas");
        canvas.AddComponent<Canvas>();
        GameHandler gameHandler = gameHandlerGO.AddComponent<GameHandler>();
        gameHandler.versionTextRef = Child(canvas.transform, "VersionText").AddComponent<Text>();
        gameHandler.ScreenFadeRef = screenFade; // [HideInInspector] but serialized; never set in code

        BuildSoundHandler();

        // Destroyed by GameHandler.DelayedLoad once the main menu exists.
        new GameObject("LoadingScreen");

        // EventSystem.current (DailyChoiceUI, TextTreeHolder).
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    // CameraHandler.ShowWhiteOut/ShowBlackOut activate these; ScreenNoise takes its own Animator
    // in Start and sets noiseEffectAnimRef.speed.
    static GameObject NoiseOverlay(string name)
    {
        GameObject overlay = new GameObject(name);
        overlay.AddComponent<Animator>();
        ScreenNoise noise = overlay.AddComponent<ScreenNoise>();
        noise.noiseEffectAnimRef = Child(overlay.transform, "NoiseEffect").AddComponent<Animator>();
        overlay.SetActive(false);
        return overlay;
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }
}
