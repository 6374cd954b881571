/*
 * Empty MonoBehaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class FliesHiveControl : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
