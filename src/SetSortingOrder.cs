using UnityEngine;
using UnityEngine.UI;

public class SetSortingOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the parent renderer's sorting order each frame, so this canvas draws at the same
		// depth as the object it sits on.
		if (transform.parent != null) {
			if (transform.parent.GetComponent<Renderer> () != null) {
				GetComponent<Canvas> ().sortingOrder = transform.parent.GetComponent<Renderer> ().sortingOrder;
			}
		}
	}
}
