/*
 * Drives a table chair's Animator from a 2D trigger. It sets PlayerIsClose when the player
 * arrives, NotUsed when they leave, and Used when PlayerUsedChair is called. Arrival also needs
 * food on the table, an unscared player who can interact, and a table selection that can take
 * interaction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using myNamespace;

public class FoodChairMoveVol : MonoBehaviour
{
    public GameObject Chair;
    protected Animator chairAnim;

    protected GameHandler GH;

    // Use this for initialization
    void Start()
    {
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        chairAnim = Chair.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && GH.foodOnTable && !GH.PlayerHandlerRef.GetScared() && (col.GetComponent<PlayerInput>().GetCanInteract()) &&
            (GH.InteractionChoiceRef.TableSelection.canTakeInteraction))
        {
            chairAnim.ResetTrigger("Used");
            chairAnim.ResetTrigger("NotUsed");
            chairAnim.SetTrigger("PlayerIsClose");
        }

    }

    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            chairAnim.ResetTrigger("Used");
            chairAnim.ResetTrigger("PlayerIsClose");
            chairAnim.SetTrigger("NotUsed");
        }
    }

    /// <summary>
    /// Sets Used without clearing the other triggers. OnTriggerExit2D clears Used again when the
    /// player walks away.
    /// </summary>
    public void PlayerUsedChair()
    {
        chairAnim.SetTrigger("Used");
    }
}
