/*
 * Empty MonoBehaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class FliesDrone : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
