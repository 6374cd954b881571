/*
 * Runs the intro sequence. Start fetches the splash movie texture and launches the SceneLoad
 * coroutine, which loads the "Game" scene in the background with activation held back. Update and
 * SceneLoad coordinate through shared flags: Update times the splash and clears isPlayingSplash
 * when it ends or is skipped, which lets SceneLoad show the loading logo. When loading reaches the
 * progress gate, SceneLoad hides the logo, Update fades the leftover particles, and the coroutine
 * then lets the scene activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashHandler : MonoBehaviour
{
    /// <summary>
    /// Starts true so Update's timer runs from the first frame, covering the initial wait as well
    /// as the movie itself.
    /// </summary>
    private bool isPlayingSplash = true;
    public GameObject MovieHolderGO;
    public GameObject CameraGO;
    public GameObject LoadingScreenGO;
    public GameObject LoadLogo;
    public Animator loadLogoAnimRef;
    public ParticleSystem loadLogoParticlesFront;
    public ParticleSystem loadLogoParticlesBack;
    public bool isShowingLoadLogo = false;

    MovieTexture LoadingMovieRef;
    MovieTexture SplashMovieRef;

    float splashDuration;
    float splashTimeCounter;
    /// <summary>
    /// Seconds SceneLoad waits before starting the movie; Update adds it to splashDuration so its
    /// end test lines up with that delay.
    /// </summary>
    float initialWaitTime = 2.0f;

    bool isFadingParticles = false;
    ParticleSystem.Particle[] particlesArrayFront;
    ParticleSystem.Particle[] particlesArrayBack;
    float countFX;
    /// <summary>
    /// Interval between fade steps in seconds; with particleFadeSpeed 2, each step lowers alpha by
    /// 2 of 255, about 40 per second.
    /// </summary>
    float countFXMax = 0.05f;
    float particleFadeSpeed = 2f;

    public Animator loadingTextAnim;
    float loadTextCounter;
    float loadTextCounterMax = 2.5f;
    bool isShowingLoadText;

    void Start()
    {
        Cursor.visible = false;
        SplashMovieRef = (MovieTexture)MovieHolderGO.GetComponent<Renderer>().material.mainTexture;
        SplashMovieRef.loop = false;
        splashDuration = 4.9f;
        splashTimeCounter = 0;
        StartCoroutine("SceneLoad");
    }

    // Update is called once per frame
    public void Update()
    {
        if(isPlayingSplash)
        {
            // Either button pushes the counter 1 s past the end threshold, so the check below ends
            // the splash in this same frame.
            if (Input.GetAxis("Interact") > 0.1f || Input.GetAxis("EscapeButton") > 0.1f)
            {
                splashTimeCounter = splashDuration + 1f + initialWaitTime;
            }
            splashTimeCounter += Time.deltaTime;
            // With the defaults, the splash ends 4.9 + 2 = 6.9 s after the first Update unless it
            // is skipped.
            if (splashTimeCounter >= splashDuration + initialWaitTime)
            {
                SplashMovieRef.Pause();
                Destroy(MovieHolderGO);
                isPlayingSplash = false;
            }
        }

        if(isShowingLoadLogo)
        {
            // A press fires the "Show" trigger once; further presses are then ignored for
            // loadTextCounterMax (2.5 s) before the trigger can fire again.
            if(isShowingLoadText == false)
            {
                if (Input.GetAxis("Interact") > 0.1f || Input.GetAxis("EscapeButton") > 0.1f)
                {
                    loadingTextAnim.SetTrigger("Show");
                    loadTextCounter = 0f;
                    isShowingLoadText = true;
                }
            } else
            {
                loadTextCounter += Time.deltaTime;
                if(loadTextCounter >= loadTextCounterMax)
                {
                    loadTextCounter = 0f;
                    isShowingLoadText = false;
                }
            }
            
        }

        // Set only by HideLoadLogo after the particle arrays are filled, so the loops below always
        // have arrays to walk.
        if(isFadingParticles)
        {
            countFX += Time.deltaTime;
            if (countFX >= countFXMax)
            {
                for (int i = 0; i < particlesArrayFront.Length; i++)
                {
                    Color32 tempColor = particlesArrayFront[i].GetCurrentColor(loadLogoParticlesFront);
                    tempColor = new Color32(tempColor.r, tempColor.g, tempColor.b, (byte)(tempColor.a - particleFadeSpeed));
                    particlesArrayFront[i].startColor = tempColor;
                }
                for (int i = 0; i < particlesArrayBack.Length; i++)
                {
                    Color32 tempColor = particlesArrayBack[i].GetCurrentColor(loadLogoParticlesBack);
                    tempColor = new Color32(tempColor.r, tempColor.g, tempColor.b, (byte)(tempColor.a - particleFadeSpeed));
                    particlesArrayBack[i].startColor = tempColor;
                }
                // The arrays are snapshots, not live particles, so writing the edited copies back
                // is what applies the lowered alpha.
                loadLogoParticlesFront.SetParticles(particlesArrayFront, particlesArrayFront.Length);
                loadLogoParticlesBack.SetParticles(particlesArrayBack, particlesArrayBack.Length);
                countFX = 0;
            }
        }

    }

    IEnumerator SceneLoad()
    {
        //Start the async scene load op, but tell it to wait until we're ready for it to become active
        AsyncOperation asyncOp = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Game");
        // With activation held, the loaded scene stays inactive, so the intro can finish before it
        // takes over.
        asyncOp.allowSceneActivation = false;

        //Wait while we animate the intro
        while (SplashMovieRef == null)
        {
            yield return null;
        }
        yield return new WaitForSeconds(initialWaitTime); // WAIT HERE FOR 2 SECONDS
        // Re-arms the flag; because Update's counter keeps running, a skip made during the wait
        // ends the splash again on the next frame.
        isPlayingSplash = true;
        SplashMovieRef.Play();
        while (isPlayingSplash)
        {
            yield return null;
        }
        ShowLoadLogo();
        yield return new WaitForSeconds(2.0f);

        // While activation is held, Unity stops reporting progress at 0.9, so waiting for 0.85
        // rather than 1 is what lets this loop end.
        while (asyncOp.progress < 0.85f)
        {
            yield return null;
        }
        HideLoadLogo();
        // Gives the hide animation and the particle fade one second before the particles are
        // cleared.
        yield return new WaitForSeconds(1.0f);
        loadLogoParticlesFront.Clear();
        loadLogoParticlesBack.Clear();

        asyncOp.allowSceneActivation = true;
        CameraGO.GetComponent<AudioListener>().enabled = false;
        yield return null;

    }

    public void ShowLoadLogo()
    {
        loadLogoAnimRef.SetTrigger("ShowAnim");
        loadLogoParticlesFront.Play();
        loadLogoParticlesBack.Play();
    }

    public void HideLoadLogo()
    {
        loadLogoAnimRef.SetTrigger("Hide");
        loadLogoParticlesFront.Stop();
        // Stop halts emission but keeps living particles; the array is sized to the current count
        // and filled so Update can fade those particles.
        particlesArrayFront = new ParticleSystem.Particle[loadLogoParticlesFront.particleCount];
        loadLogoParticlesFront.GetParticles(particlesArrayFront);
        loadLogoParticlesBack.Stop();
        particlesArrayBack = new ParticleSystem.Particle[loadLogoParticlesBack.particleCount];
        loadLogoParticlesBack.GetParticles(particlesArrayBack);
        isFadingParticles = true;
    }
}
