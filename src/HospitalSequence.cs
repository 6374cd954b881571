/*
 * Component holding only a public GameHandler reference; it defines no behaviour.
 */
using UnityEngine;

public class HospitalSequence : MonoBehaviour {
	public GameHandler GH;
}
