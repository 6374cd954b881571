/*
 * Scatters a pencil around the spot it held at Start. Each call offsets it up to half a unit in x
 * and y and plays a scramble sound.
 */
using UnityEngine;

public class Pencil : MonoBehaviour 
{
	public GameHandler GH;
	public Vector3 originalPos;

	private void Awake()
	{
		GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
	}

	// Use this for initialization
	void Start () 
	{
		originalPos = this.transform.position;
	}

	public void RandomizeRotation()
	{
		float randomZ;
		float xRand;
		float yRand;
		Vector3 leftxyPos;

		randomZ = Random.Range(0, 359);

		xRand = Random.Range(-0.5f, 0.5f);
		yRand = Random.Range(-0.5f, 0.5f);
		leftxyPos = new Vector3(originalPos.x+xRand, originalPos.y+yRand, originalPos.z);

		// Rotate adds to the current rotation instead of replacing it, so the angle builds up over
		// calls. The integer Random.Range excludes 359, so it gives 0 to 358 degrees.
		this.transform.Rotate(new Vector3(0, 0, randomZ));
		this.transform.position = leftxyPos;

		GH.SoundRef.SFXRef.PlayRandomPencilScramble();
	}
}
