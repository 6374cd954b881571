/*
 * Two components that cache references in Awake: one takes the GazeAwareComponent on its own
 * object, the other the Animators on the child InteractionItem and its nested text.
 */
using UnityEngine;
using myNamespace;

public class GazeTracker : MonoBehaviour {

    public GazeAwareComponent gazeAwareRef;

    private void Awake() {
        gazeAwareRef = GetComponent<GazeAwareComponent>();
    }

}

public class InteractionItem : MonoBehaviour {
    public Animator RootAnim;
    public Animator TextAnim;

    private void Awake() {
        RootAnim = transform.Find("InteractionItem").GetComponent<Animator>();
        TextAnim = transform.Find("InteractionItem/BG/Text").GetComponent<Animator>();
    }
}
