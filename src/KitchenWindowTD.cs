/*
 * Window variant that points the base window logic at the kitchen sprite sheets after base Awake.
 */
using UnityEngine;

public class KitchenWindowTD : BaseWindowTD {
    public override void Awake() {
        base.Awake();
        windowSheetPath = "Sprites/Window/K_Window_Base";
        windowRainDayPath = "Sprites/Window/K_Window_Day_Rain";
        windowRainNightPath = "Sprites/Window/K_Window_Night_Rain";
    }
}
