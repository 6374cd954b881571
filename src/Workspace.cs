/*
 * Sets up and runs one workday at the desk. Start updates the work counters, makes sure the game
 * is in the WORKSPACE state, and creates the workspace UI with a reference back here. It then
 * scatters the desk objects and post-its at random and runs StartSequence, which fades in and,
 * after a delay, starts the UI's typing. WritingTextsDone hands control to the mouse and allows
 * pausing, and StartReturnHomeSequence undoes that, fades out and removes the workspace.
 * UpdatePostItOrder keeps the clicked post-it drawn above the rest.
 */
using UnityEngine;
using System.Collections;
using myNamespace;

public class Workspace : MonoBehaviour {

	public GameHandler GH;

	public GameObject leftTextCoord;
	public GameObject rightTextCoord;
	public GameObject pen;
	public GameObject noteBook;

	public GameObject postItCoord;
	public GameObject mouse;
	public GameObject chinaBox;
	public GameObject diary;

	/// <summary>
	/// Delays in seconds. startWritingWait is added to the fade-in time before typing starts.
	/// </summary>
	protected float startWritingWait = 2.0f;
	protected float giveUpWritingWait = 3.0f;
	protected float openBookWait = 2.0f;

	protected GameObject[] ArrayOfPostIts;

	public void Awake(){
		
		transform.name = "WorkspaceGO";

	}

	void Start(){

		GH.WorkHandlerRef.UpdateNumOfWorkdaysLate();
		GH.WorkHandlerRef.CheckSecondaryStatCounters();

		if(GH.CurrentState != GameState.WORKSPACE){
			GH.ChangeGameState(GameState.WORKSPACE);
		}

		// The UI must exist and hold this reference before RandomizeObjects, which passes the
		// notebook and post-its to WorkspaceUIScript.
		GH.WrapperRef.CreateWorkspace();
		GH.WrapperRef.WorkspaceUIScript.workspaceRef = this;

		transform.position = new Vector3(0f,2f,0f);

		RandomizeObjects();
		StartCoroutine("StartSequence");

	}

	IEnumerator StartSequence(){
		
		// StartFade returns its duration, so the wait below covers the whole fade plus
		// startWritingWait (2 s).
		float fadeTime = GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 0f), 0.1f, 0.05f);

		// Checks if the current Worst Stat is at Red (3) and trigger shake
		if (GH.StatRef.GetWorstRating() >= 3) {
			GH.CameraRef.SetShakeRating_3();
		}
			
		yield return new WaitForSeconds (fadeTime + startWritingWait);

		GH.WrapperRef.WorkspaceUIScript.StartTypeTexts();

	}

	public void WritingTextsDone(){
		
		// Gives control to the player once the texts are typed: cursor, mouse indicator, camera
		// drift toward the mouse and pausing. StartReturnHomeSequence turns the camera drift and
		// pausing back off.
		GH.WrapperRef.ToggleMouse (true);
		GH.CreateWorkspaceMI ();
		GH.WrapperRef.WorkspaceUIScript.CreateMouseIndicator (GH.WrapperRef.WorkspaceUICanvas, true);
		GH.CameraRef.ToggleMoveTowardsMouse (true, 90f, 0.35f);
		GH.WrapperRef.SetCanPauseGame (true);
	
	}

	public void StartReturnHomeSequence(){
		GH.WrapperRef.SetCanPauseGame (false);
		GH.SoundRef.SFXRef.PlayLeaveWork ();
		GH.CameraRef.ToggleMoveTowardsMouse (false, 90f, 0.35f);

		StartCoroutine ("ReturnHomeSequence");
	}

	protected IEnumerator ReturnHomeSequence(){
		
		WeekDay weekday = GH.currentWeekday;
		// The office guitar music is faded out on every weekday except Thursday and Friday, while
		// the office ambience is always faded.
		if (weekday != WeekDay.THURSDAY && weekday != WeekDay.FRIDAY) {
			GH.SoundRef.StopMusic (Musics.OFFICE_GUITAR, true, 3f);
		}
		GH.SoundRef.StopAmbience(Ambiences.OFFICE, true, 3f);
		float fadeTime = GH.ScreenFadeRef.StartFade (new Color (0f, 0f, 0f, 1f), 0.2f, 0.1f);

		// Holds until the fade to black has finished, plus 3 s, before removing the workspace and
		// resetting the camera.
		yield return new WaitForSeconds (fadeTime + 3.0f);

		GH.CameraRef.ToggleCamIdle(true);
		GH.RemoveWorkspace(true);

		GH.CameraRef.ResetCameraPosition(false);
		yield return null;
	}

	public void RandomizeObjects(){

		// The int overload gives a whole angle from 0 to 359. The notebook gets a float tilt from
		// -10 to 20 degrees and a height between -6 and -5.
		pen.transform.Rotate (new Vector3 (0f, 0f, Random.Range (0, 360)));
		noteBook.transform.Rotate(new Vector3(0f, 0f, Random.Range(-10f, 20f)));
		noteBook.transform.position = new Vector3 (noteBook.transform.position.x, Random.Range (-6.0f, -5.0f), noteBook.transform.position.z);
		GH.WrapperRef.WorkspaceUIScript.SetNotebookContent (noteBook);

		MovableMouse mouseScript = mouse.GetComponent<MovableMouse> ();
		// Places the mouse anywhere inside the bounds reported by its MovableMouse.
		mouse.transform.position = new Vector3 (Random.Range (mouseScript.GetBoundLeft(), mouseScript.GetBoundRight ()), Random.Range (mouseScript.GetBoundBot(), mouseScript.GetBoundTop()), 0.0f);

		CreatePostIt ();
	
	}

	public void CreatePostIt(){

		int numOfPostIts = 5;

		int i = 0;
		ArrayOfPostIts = new GameObject[numOfPostIts];

		if(numOfPostIts != 0){
			
			// Post-it i gets sorting order i + 1 (1–5) and z = -i, so later ones draw on top. x
			// lies within 2.5 of postItCoord, and y runs from 1.47 below it to 3.10 above.
			for (i = 0; i < ArrayOfPostIts.Length; i++) {
				
				GameObject post = Instantiate (Resources.Load ("Prefabs/Workspace/Postit")) as GameObject;
				GameObject postCanvas = post.transform.FindChild ("Canvas").gameObject;

				post.GetComponent<Renderer> ().sortingOrder = i + 1;
				postCanvas.GetComponent<Canvas> ().sortingOrder = i + 1;

				post.transform.SetParent (gameObject.transform, false);

				// Generate random position for this postit
				float xPos = Random.Range (postItCoord.transform.position.x - 2.5f, postItCoord.transform.position.x + 2.5f);
				float yPos = Random.Range (postItCoord.transform.position.y - 1.47f, postItCoord.transform.position.y + 3.10f);
				post.transform.position = new Vector3 (xPos, yPos, (float)(-i));

				// The int overload makes the tilt a whole number from -30 to 29 degrees.
				post.transform.Rotate (new Vector3 (0f, 0f, (float)Random.Range(-30, 30)));

				// Each post-it gets its own material instance, so changing one does not change the
				// others.
				Material newMat = Instantiate(Resources.Load("ShadersAndMaterials/WorkspaceMaterials/PostItMat")) as Material;
				post.GetComponent<Renderer>().material = newMat;

				ArrayOfPostIts [i] = post;

			}
				
		}

		GH.WrapperRef.WorkspaceUIScript.CreatePostItTexts(ArrayOfPostIts);

	}
		
	// Reorders the PostIts in the array to ensure that the clicked PostIt always goes on top by sorting order
	public void UpdatePostItOrder (GameObject clickedPostIt) {
		
		// Example: with [A,B,C,D,E] and B clicked, C, D and E shift to indices 1–3, each taking
		// sorting order and negative z equal to its new index plus one (2, 3, 4). B then goes to
		// index 4 with order 6, shadow order 5 and z = -5. If the clicked post-it is already last,
		// only the block after the loop runs.
		if (ArrayOfPostIts [ArrayOfPostIts.Length - 1] != clickedPostIt) {

			bool arrayHit = false;

			// Each postit after the clicked one moves down one index and gets a new sortingOrder.
			for(int i = 0; i < ArrayOfPostIts.Length; i++) {

				if (arrayHit) {

					ArrayOfPostIts [i].transform.FindChild ("Canvas").GetComponent<Canvas> ().sortingOrder = i;

					ArrayOfPostIts [i].GetComponent<Renderer> ().sortingOrder = i;

					ArrayOfPostIts [i].transform.position = new Vector3 (ArrayOfPostIts [i].transform.position.x, ArrayOfPostIts [i].transform.position.y, (float)(-i));
					// Overwrites the previous slot, which holds the clicked post-it or an entry
					// already copied down, so nothing is lost before the clicked one is written
					// back last.
					ArrayOfPostIts [i - 1] = ArrayOfPostIts [i];

				}

				if (ArrayOfPostIts [i] == clickedPostIt) {
					arrayHit = true;
				}

			}

		}

		clickedPostIt.transform.FindChild ("Canvas").GetComponent<Canvas> ().sortingOrder = ArrayOfPostIts.Length + 1;
		ArrayOfPostIts [ArrayOfPostIts.Length - 1] = clickedPostIt;
		clickedPostIt.GetComponent<Renderer> ().sortingOrder = ArrayOfPostIts.Length + 1;
		clickedPostIt.transform.FindChild ("ShadowHolder/Shadow").GetComponent<Renderer> ().sortingOrder = ArrayOfPostIts.Length;

		clickedPostIt.transform.position = new Vector3 (clickedPostIt.transform.position.x, clickedPostIt.transform.position.y, (float)(-ArrayOfPostIts.Length));
	}

}
