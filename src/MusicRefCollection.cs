/*
 * Component that only exposes a public, serialized array of music AudioSource references.
 */
using UnityEngine;

public class MusicRefCollection : MonoBehaviour {
	public AudioSource[] MusicCollection;
}
