using UnityEngine;

public class BaseUI : MonoBehaviour {

    protected UIWrapper WrapperRef;
    protected GameHandler GH;
    public GameObject mouseIndicator;

    public virtual void Awake()
    {
        mouseIndicator = Resources.Load("UI/UI_Objects/MouseIndicator") as GameObject;
    }

    public virtual void Start()
    {

    }

    /// <summary>
    /// Enables or disables the player's walking and directional input
    /// </summary>
    public void SetPlayerControls(bool canMove)
    {
        GameObject player = null;
        PlayerInput input = null;

        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            input = player.GetComponent<PlayerInput>();
        }

        // Also reached when no object is tagged Player, which logs the same warning.
        if(input != null)
        {
            if(input.interactionVolume == null)
            {
                input.canGiveMovementInput = canMove;
            }
        }
        else
        {
            Debug.LogWarning("No PlayerInput found in SetPlayerControls(bool). Resides in BaseUI");
        }

    }

    //Description: Setter for a UI Abstract Class ref
    public void SetWrapperRef(UIWrapper wrapper)
    {
        WrapperRef = wrapper;
    }

    //Description: Setter for a Gamehandler ref
    public void SetGameHandlerRef(GameHandler gh)
    {
        GH = gh;
    }

    //Description: Instantiates and places a mouseIndicator in the passed in Canvas game object
    public void CreateMouseIndicator(GameObject parentCanvas, bool useWorldPos = true)
    {
        GameObject tempObj;
        MouseIndicatorHolder newMouseIndicator;

        tempObj = Instantiate(mouseIndicator);
        // Resetting scale after parenting undoes the scaling the canvas applies during SetParent.
        tempObj.transform.SetParent(parentCanvas.transform);
        tempObj.transform.localScale = new Vector3(1, 1, 1);
        newMouseIndicator = tempObj.GetComponent<MouseIndicatorHolder>();
        newMouseIndicator.shouldUseWorldCoord = useWorldPos;
        // Passes the handler held at creation time; calling SetGameHandlerRef afterwards does not
        // update existing indicators.
        newMouseIndicator.GH = GH;
    }

    //Description: Getter for wrapper
    public UIWrapper GetWrapper()
    {
        return WrapperRef;
    }
}
