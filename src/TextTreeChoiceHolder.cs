/*
 * Holds one dialogue choice button, sets its label, shifts the label inside the button and puts
 * the holder at a fixed slot for its placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTreeChoiceHolder : MonoBehaviour {

	public Text buttonTextRef;
	public Animator buttonAnimRef;

	public Animator animRef;
	public GameObject buttonHolder;

    public TextTreeHolder.ChoicePlacement placement;

	// Use this for initialization
	public void Start () {
	
	}

	public void SetText(string text) {
		buttonTextRef.text = text;
	}

	public void SetTextPos() {
		// Set position!
		float pixelMove = 75f * (2 - buttonTextRef.transform.parent.localScale.x) - ((buttonTextRef.preferredWidth / 2));
		RectTransform rect = buttonTextRef.GetComponent<RectTransform> ();
		rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x - pixelMove, rect.anchoredPosition.y);
	}

    public void SetPosition() {
        Vector3 value = transform.localPosition;
        if (placement == TextTreeHolder.ChoicePlacement.LEFT) {
            value = new Vector3(-60f, -133f, 0f);
        } else if (placement == TextTreeHolder.ChoicePlacement.MIDDLE) {
            // MIDDLE centers by taking half the scaled label width from 81; e.g. width 100 at
            // scale 1 gives x = 31. A placement matching none of the three keeps the current local
            // position.
            value = new Vector3(81f - (buttonTextRef.preferredWidth *  buttonTextRef.transform.parent.localScale.x / 2), -133f, 0f);
        } else if (placement == TextTreeHolder.ChoicePlacement.RIGHT) {
            value = new Vector3(95f, -133f, 0f);
        }

        transform.localPosition = value;
    }
}
