/*
 * Adds to BaseVolume the current room script cast to LivingRoom; its Update, CounterReached and
 * LeaveVolume overrides only forward to the base versions.
 */
using UnityEngine;
using myNamespace;

public class LivingRoomVolume : BaseVolume
{
    protected LivingRoom livingRoomScript;

    public override void Start()
    {
        base.Start();
        // The as cast gives null rather than throwing if the room is not a LivingRoom.
        livingRoomScript = GH.CurrentRoomScript as LivingRoom;

    }
    public override void Update()
    {
        base.Update();
       

    }
    /// <summary>
    /// When the returnInputCounter has reached its limit
    /// </summary>
    public override void CounterReached()
    {
        base.CounterReached();
    }
    public override void LeaveVolume(bool wasInterrupted = false)
    {
        base.LeaveVolume(wasInterrupted);
    }
}
