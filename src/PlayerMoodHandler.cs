/*
 * Times the player's scared and sad moods each frame against the fear objects in listOfFear,
 * reading and writing mood state on GH.PlayerHandlerRef. While the player is scared, any
 * Fear-tagged object within 100 units holds the counter at zero, and 8 seconds away from all of
 * them ends the scare. Otherwise, sadness times out after 10 seconds unless it is marked to stay,
 * and a Fear object within 7.5 units makes the player scared. GH is assigned in PlayerInput.Awake,
 * which the Start here relies on.
 */
using UnityEngine;
using System.Collections.Generic;


// Check AddLoosingGameContent for changes that should also be done there.
public class PlayerMoodHandler : MonoBehaviour {
    public PlayerInput PlayerInputRef;
    public PlayerAnimationHandler PlayerAnimRef;

    public GameHandler GH;

    /// <summary>
    /// A scare continues while a Fear object is within 100 units, but only starts within 7.5.
    /// </summary>
    protected float fearDistance = 100f;
    protected float scaredCheckDist = 7.5f;

    protected float scaredCounter = 0;
    protected float scaredCounterMax = 8f;

    protected List<GameObject> listOfFear = new List<GameObject>();

    protected float sadCounter = 0;
    protected float sadCounterMax = 10f;

    protected float statChangeCounter = 0;
    protected float statChangeCounterMax = 4f;      // Hard coded amount how long each stat fill lasts to ensure it resets properly

    public bool initDone = false;


    private void Start() {
        // The counters resume from the values kept on PlayerHandler.
        scaredCounter = GH.PlayerHandlerRef.GetScaredCounter();
        sadCounter = GH.PlayerHandlerRef.GetSadCounter();

        initDone = true;
    }


    private void Update() {
        // Scared
        if ( GH.PlayerHandlerRef.GetScared() ) {
            bool shouldUpdateCounter = true;

            // Destroyed entries compare equal to null and are skipped; only objects tagged Fear
            // count.
            foreach ( GameObject fearObj in listOfFear ) {
                if ( fearObj != null ) {

                    if ( fearObj.tag == "Fear" && Vector3.Distance( fearObj.transform.position, this.transform.position ) < fearDistance ) {
                        shouldUpdateCounter = false;

                        break;
                    }
                }
            }


            if ( shouldUpdateCounter == true ) {
                scaredCounter += Time.deltaTime;

                GH.PlayerHandlerRef.SetScaredCounter( scaredCounter, false );       // set false to prevent loop

                if ( scaredCounter >= scaredCounterMax ) {
                    GH.PlayerHandlerRef.SetScared( false, true, true );
                }
            } else {
                scaredCounter = 0;

                GH.PlayerHandlerRef.SetScaredCounter( scaredCounter, false );
            }


            // statChangeCounter is shared with the sad branch and isn't reset when the mood
            // changes; e.g. 3 seconds built up while scared leaves just over 1 more second before
            // the first sad stat change.
            statChangeCounter += Time.deltaTime;
            if ( statChangeCounter > statChangeCounterMax ) {
                GH.StatRef.StatChangeScared();

                statChangeCounter = 0f;
            }
        } else {    // Sad
            if ( GH.PlayerHandlerRef.GetSad() && !GH.PlayerHandlerRef.SadStaysUntilChanged ) {
                sadCounter += Time.deltaTime;

                GH.PlayerHandlerRef.SetSadCounter( sadCounter, false );        // set false to prevent loop

                if ( sadCounter >= sadCounterMax ) {
                    GH.PlayerHandlerRef.SetSad( false, true, true );
                }


                statChangeCounter += Time.deltaTime;
                if ( statChangeCounter > statChangeCounterMax ) {
                    GH.StatRef.StatChangeSad();

                    statChangeCounter = 0f;
                }
            }


            // This check runs on every non-scared frame, sad or not, and also makes the player
            // leave the current interaction volume.
            foreach ( GameObject fear in listOfFear ) {
                if ( fear != null ) {
                    if ( fear.tag == "Fear" && Vector3.Distance( fear.transform.position, this.transform.position ) <= scaredCheckDist ) {
                        GH.PlayerHandlerRef.SetScared( true, true, true );

                        if ( PlayerInputRef.interactionVolume != null ) {
                            PlayerInputRef.interactionVolume.GetComponent<BaseVolume>().LeaveVolume( true );
                        }

                        break;
                    }
                }
            }
        }
    }


    public void AddFearObjectToList( GameObject obj ) {
        listOfFear.Add( obj );
    }


    public void RemoveFearObjectFromList( GameObject obj ) {
        listOfFear.Remove( obj );
    }


    /// <summary>
    /// Returns the live list, so changes made by callers affect this handler.
    /// </summary>
    public List<GameObject> GetListOfFear() {
        return listOfFear;
    }


    public void SetScaredCounter( float time ) {
        scaredCounter = time;
    }

    public void SetSadCounter( float time ) {
        sadCounter = time;
    }
}
