using UnityEngine;
using myNamespace;

/// <summary>
/// Marks where the player appears when entering a room from another one; the room sets the player's
/// facing from SetDirection.
/// </summary>
public class SpawnPoint : MonoBehaviour {
	public PlayerDirection SetDirection;
}
