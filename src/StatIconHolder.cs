using UnityEngine;

public class StatIconHolder : MonoBehaviour {

	public GameObject coord;

	// Use this for initialization
	void Awake () {
		transform.position = new Vector3 (-10000f, -10000f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (coord != null) {
			// Checks the object's name, not its tag. An object named "Player" gets the icon
			// shifted up and to the left of its pivot.
			if (coord.name != "Player") {
				transform.position = coord.transform.position;
			} else {
				transform.position = coord.transform.position + new Vector3 (-1.2f, 1f, 0f);
			}
		}
	}
}
