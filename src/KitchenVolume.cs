/*
 * Adds to BaseVolume a reference to the current room script cast to Kitchen and four Resources
 * folder prefixes, one per meal; Update only forwards to the base.
 */
using UnityEngine;
using myNamespace;

public class KitchenVolume : BaseVolume
{
    public Kitchen kitchenScript;

    //Food Location is where we set the path to the correct food
    protected string pathToBreakfast = "Prefabs/RoomAssets/Kitchen/Breakfast/";
    protected string pathToLunch = "Prefabs/RoomAssets/Kitchen/Lunch/";
    protected string pathToDinner = "Prefabs/RoomAssets/Kitchen/Dinner/";
    protected string pathToSnack = "Prefabs/RoomAssets/Kitchen/Snack/";
    
    public override void Start()
    {
        base.Start();
        // The as cast leaves kitchenScript null when the current room script is not a Kitchen.
        kitchenScript = GH.CurrentRoomScript as Kitchen;
    }

    public override void Update()
    {
        base.Update();
    }
}
