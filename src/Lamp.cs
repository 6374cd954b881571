using UnityEngine;

public class Lamp : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Turns on while a collider tagged Player is inside the trigger, and turns off when it leaves.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Player") {
            GetComponent<Animator>().SetTrigger("TurnOn");
        }
    }

    public void OnTriggerExit2D(Collider2D col) {
        if (col.tag == "Player") {
            GetComponent<Animator>().SetTrigger("TurnOff");
        }
    }
}
