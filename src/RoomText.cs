/*
 * Sets a room label's text once at Start from game state, then pins it to placement and shows or
 * hides it through animator triggers. The checks run in order: the BE_REALITY ending with the
 * letter opened, a reality Friday daytime when work is possible, forced sleep, the NORMAL theme
 * giving the room name, and the REALITY theme giving no text. RoomTextVol calls ShowText and
 * HideText.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

using myNamespace;

public class RoomText : MonoBehaviour {

    public string fullRoomName;

	public GameHUD GameHUDRef;
	private GameHandler GH;

    protected Animator anim;
    protected Text textRef;
    protected float textSpeed = 0.04f;

    public Vector3 placement;

    void Awake() {
        anim = GetComponent<Animator>();
        textRef = GetComponent<Text> ();
    }

	void Start() {
		// GH comes through the HUD's wrapper, so GameHUDRef must be assigned before Start.
		GH = GameHUDRef.GetWrapper ().GH;


		// End Char Stuff
		if (GH.EndingHandlerRef.CurrentEnding == EndingTypes.BE_REALITY) {
			// Let's indeed check if she has completed the circumstances
			if (GH.EndingHandlerRef.hasOpenedLetter) {
				// Matches are exact strings on fullRoomName; a room not listed in a branch keeps
				// the text already on its Text component.
				if (fullRoomName == "Bathroom") {
					textRef.color = Color.red;
					textRef.text = "Break";
				}

				if (fullRoomName == "Hallway") {
					textRef.color = Color.red;
					textRef.text = "Silence";
				}

				if (fullRoomName == "Front Door") {
					textRef.text = string.Empty;
				}

				if (fullRoomName == "Kitchen") {
					textRef.text = string.Empty;
				}

				if (fullRoomName == "Living room") {
					textRef.text = string.Empty;
				}
			}
		} else if ((GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) && (GH.currentWeekday == WeekDay.FRIDAY) && 
			(GH.currentTimeOfDay == GameHandler.timeOfDayEnum.DAY) && (GH.WorkHandlerRef.CheckCanWork (true))) {
			if (fullRoomName == "Living room") {
				textRef.text = "Stay";
			}

			if (fullRoomName == "Kitchen"){
				textRef.text = "Home";
			}

			if (fullRoomName == "Bathroom") {
				textRef.text = "Today";
			}

			if (fullRoomName == "Front Door") {
				textRef.text = "Please";
			}

			if (fullRoomName == "Hallway") {
				textRef.text = string.Empty;
			}
		} else if (GH.MentalFortitudeHandlerRef.GetIsForcedSleep ()) {
			// Play "Sleepy" related text
			SetForcedSleepText();
		} else if (GH.ThemeHandlerRef.CurrentTheme == Theme.NORMAL) {
			// Set everything normal
            SetNormalText();
		} else if (GH.ThemeHandlerRef.CurrentTheme == Theme.REALITY) {
            SetEmptyText();
		}
	}

    public void SetForcedSleepText() {
        if (fullRoomName == "Bathroom") {
            textRef.text = "Cold";
        }

        if (fullRoomName == "Kitchen") {
            textRef.text = "Nauseous";
        }

        if (fullRoomName == "Hallway") {
            // The Hallway label follows the current room object's name: Kitchen or BathRoom give
            // Rest, no room gives Darkness, and any other room leaves the text unchanged.
            string currentRoomName = string.Empty;
            if (GH != null)
            {
                if (GH.CurrentRoom != null)
                {
                    currentRoomName = GH.CurrentRoom.name;
                }
            }

            if (currentRoomName == "Kitchen" || currentRoomName == "BathRoom")
            {
                textRef.text = "Rest";
            }
            else if (currentRoomName == string.Empty)
            {
                textRef.text = "Darkness";
            }
        }

        if (fullRoomName == "Front Door") {
            textRef.text = "Anxious";
        }

        if (fullRoomName == "Living room") {
            textRef.text = "Rest";
        }
    }

    public void SetEmptyText() {
        // Also renames the GameObject to the room name plus _Text, e.g. Kitchen_Text.
        gameObject.name = fullRoomName + "_Text";
        textRef.text = string.Empty;
    }

    public void SetNormalText() {
        gameObject.name = fullRoomName + "_Text";
        textRef.text = fullRoomName;
    }

	// Update is called once per frame
	void Update () {
        // Reapplied every frame, so the label stays at placement even if its parent moves.
        transform.position = placement;
	}

    public void ShowText() {
        DoShowTextAnim();
    }

    public void HideText() {
        DoHideTextAnim();
    }

    private void DoShowTextAnim() {
        // Clearing the opposite trigger keeps a pending one from a quick enter and exit from
        // playing after this one.
        anim.ResetTrigger ("Off");
        anim.SetTrigger ("On");
    }

    private void DoHideTextAnim() {
        anim.ResetTrigger ("On");
        anim.SetTrigger ("Off");
    }
}
