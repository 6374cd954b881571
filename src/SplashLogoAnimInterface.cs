/*
 * Animation-event hook that sets isShowingLoadLogo on the linked SplashHandler, if one is
 * assigned.
 */
using UnityEngine;

public class SplashLogoAnimInterface : MonoBehaviour
{
    public SplashHandler SplashHandlerRef;

    public void Call_IsShowingLogo()
    {
        if(SplashHandlerRef != null)
        {
            SplashHandlerRef.isShowingLoadLogo = true;
        }
    }
}
