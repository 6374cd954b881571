using UnityEngine;
using myNamespace;

/// <summary>
/// Bathroom area: keeps the room script and uses the base behaviour.
/// </summary>
public class BathroomVolume : BaseVolume
{
    public BathRoom bathroomScript;

    public override void Start()
    {
        base.Start();
        // Null if the current room is not a BathRoom.
        bathroomScript = GH.CurrentRoomScript as BathRoom;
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

    /// <summary>
    /// Leaving the volume on the volume as well as in bathroom
    /// </summary>
    /// <param name="wasInterrupted">If it has been interrupted or not</param>
    public override void LeaveVolume(bool wasInterrupted = false)
    {
        base.LeaveVolume(wasInterrupted);
    }
}
