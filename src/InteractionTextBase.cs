using UnityEngine;

public class InteractionTextBase : MonoBehaviour
{
    public GameHandler GH;
    public PlayerInput playerInputRef;
    public string currentText = string.Empty;

    // Use this for initialization
    public virtual void Awake()
    {
        // This needs an object named "GameHandler" that has a GameHandler component. If no such
        // object exists, GetComponent is called on null and throws.
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        if (GH.CurrentRoomScript && GH.CurrentRoomScript.player)
        {
            playerInputRef = GH.CurrentRoomScript.player.GetComponent<PlayerInput>();
        }
        if (playerInputRef)
        {
            UpdateText();
        }
    }

    // Update Texts when opening door to new room
    public virtual void UpdateText()
    {
    }

    /// <summary>
    /// This polls every frame until a PlayerInput is found and then updates once. Unity's null
    /// check also treats a destroyed PlayerInput as missing, so it is looked up again.
    /// </summary>
    private void Update()
    {
        if (playerInputRef == null)
        {
            GetPlayerAndUpdateText();
        }
    }

    public void GetPlayerAndUpdateText()
    {
        if (GH.CurrentRoomScript && GH.CurrentRoomScript.player)
        {
            playerInputRef = GH.CurrentRoomScript.player.GetComponent<PlayerInput>();
        }

        if (playerInputRef)
        {
            UpdateText();
        }
    }
}
