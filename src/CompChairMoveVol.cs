/*
 * Swings a computer chair's Animator out when the player enters this 2D trigger and back in when
 * they leave. Entering needs an unscared player tagged Player whose PlayerInput allows
 * interaction, and a computer selection that can take interaction. Leaving checks only the tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using myNamespace;

public class CompChairMoveVol : MonoBehaviour
{
    public GameObject Chair;
    protected Animator chairAnim;

    protected GameHandler GH;

    // Use this for initialization
    void Start()
    {
        chairAnim = Chair.GetComponent<Animator>();
        GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (!GH.PlayerHandlerRef.GetScared() && col.tag == "Player" && col.GetComponent<PlayerInput>().GetCanInteract() && GH.InteractionChoiceRef.ComputerSelection.canTakeInteraction)
        {
            // Pending triggers stay set until the Animator consumes them, so the other two are
            // cleared to keep a stale one from firing after Out.
            chairAnim.ResetTrigger("In");
            chairAnim.ResetTrigger("Use");
            chairAnim.SetTrigger("Out");
        }

    }

    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            chairAnim.ResetTrigger("Out");
            chairAnim.ResetTrigger("Use");
            chairAnim.SetTrigger("In");
        }
    }


}
