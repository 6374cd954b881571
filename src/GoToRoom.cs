/*
 * Door trigger: when a 2D collider enters, this object's name picks which room switch its parent
 * BaseRoom performs; other names are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

using myNamespace;
public class GoToRoom : MonoBehaviour {
		
	private static Dictionary<string, int> dm;
		
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		// Requires the parent object to hold a BaseRoom component.
		BaseRoom bro = this.transform.parent.GetComponent<BaseRoom>();
		switch (this.transform.name) {
		case "GoToL":
			bro.GoToLivingRoom();
			break;
		case "GoToK":
			bro.GoToKitchen();
			break;
		case "GoToB":
			bro.GoToBathroom();
			break;
		case "GoToH":
			bro.GoToHallway();
			break;
		default:
			//Everything else does nothing.
			break;
		}
	}	
	
}
