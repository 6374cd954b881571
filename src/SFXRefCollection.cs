/*
 * Component that only exposes a public, serialized array of sound-effect AudioSource references.
 */
using UnityEngine;

public class SFXRefCollection : MonoBehaviour {
	public AudioSource[] SFXCollection;
}
