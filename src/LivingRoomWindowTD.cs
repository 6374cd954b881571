/*
 * Window variant that points the base window logic at the living-room sprite sheets after base
 * Awake.
 */
using UnityEngine;

public class LivingRoomWindowTD : BaseWindowTD {
    public override void Awake() {
        base.Awake();
        windowSheetPath = "Sprites/Window/LR_Window_Base";
        windowRainDayPath = "Sprites/Window/LR_Window_RainDay";
        windowRainNightPath = "Sprites/Window/LR_Window_RainNight";
    }
}
