using UnityEngine;

public class FoodBoxStick : MonoBehaviour 
{
	private GameHandler GH;
	private Vector3 originalPos;
	private Vector3 originalRot;

	public SpriteRenderer otherStickRendRef; // this variable contains a reference to the SpriteRenderer that is part of the other piece of food.
	// food stick is always the background sprite. I need them to toggle
	// otherwise they overlap confusingly

	void Awake()
	{
		GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
	}

	// Use this for initialization
	void Start () 
	{
		originalPos = this.transform.position;
		originalRot = this.transform.rotation.eulerAngles;

		RandomizeRotation(false);
	}
	
	public void RandomizeRotation(bool playSound = true)
	{
		float randomZ;
		float xRand;
		float yRand;
		Vector3 leftxyPos;
		Vector3 rotationVector3;
		Quaternion rotation;

		// The int overload excludes the upper bound, so the tilt is -50 to 49 degrees.
		randomZ = Random.Range(-50, 50);

		xRand = Random.Range(-0.3f, 0.3f);
		yRand = Random.Range(-0.3f, 0.3f);
		// The offset is always taken from the start position, so repeated scrambles never drift
		// further than ±0.3.
		leftxyPos = new Vector3(originalPos.x+xRand, originalPos.y+yRand, originalPos.z);

		// The tilt is added to the starting angle rather than to the current rotation.
		rotationVector3 = new Vector3(originalRot.x, originalRot.y, originalRot.z+randomZ);
		rotation = new Quaternion();
		rotation.eulerAngles = rotationVector3;

		int leftSortingLayer = otherStickRendRef.sortingOrder;
		int thisSortingLayer = GetComponent<SpriteRenderer>().sortingOrder;
	
		this.transform.rotation = rotation;
		this.transform.position = leftxyPos;

		//technically this should be a dynamic solutions that works
		//with more than two stick images
		//but hardcoding this solution in is the simplest
		if(leftSortingLayer > thisSortingLayer)
		{
			otherStickRendRef.sortingOrder = thisSortingLayer;
			GetComponent<SpriteRenderer>().sortingOrder = leftSortingLayer;
		}

		// Start passes false so the first layout is silent.
		if(playSound)
			GH.SoundRef.SFXRef.PlayRandomFoodStickScramble();
	}
}
