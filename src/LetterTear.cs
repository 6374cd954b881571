using UnityEngine;

/// <summary>
/// Destroys its own object once the Drop clip length has passed, so a torn piece is removed after
/// it falls.
/// </summary>
public class LetterTear : MonoBehaviour {

	float counter;
	float counterMax = 1.0f;

	void Start(){

		// First, find some AnimationClips and save a reference to them so we can get their length and make them wait till they are done
		AnimationClip tempAnimClip;
		tempAnimClip = Resources.Load ("Prefabs/Bad Ending/Animation/LetterTear/Drop") as AnimationClip;
		// Uses the clip length in place of the 1 second default, so the lifetime matches the
		// animation.
		counterMax = tempAnimClip.length;

	}

	void Update(){

		counter += Time.deltaTime;

		if (counter >= counterMax) {

			Destroy (gameObject);

		}

	}
}
