using UnityEngine;

/*
 The MouseInputBase script communicates its mouse touch data to another script.
 */

public class MouseInputBase : MonoBehaviour{
    //Game Handler reference--------------------------
    public GameHandler GH;
	//Hover outline data
	protected GameObject lastHoveredItem;
	
	protected bool canInteract = true;
	
	protected bool showHoverOutlines = true;
//--------------------------------END

#region Default functions

	void Start(){
	
	}
	
	//Click is similar to a tap on your phone
	//Release is similar to letting your finger go
	
	//------------------------------------------------------------Mouse Input
	public void ToggleMouseInteraction(bool enabled = false){
		// Calling this with no argument disables clicks and touches; hover outlines are handled
		// separately and stay on.
		canInteract = enabled;
	}
	
	void Update(){
		//OnHover's Outline
		if(showHoverOutlines){
			//Create a ray handler of type RaycastHit
			RaycastHit2D hit;
			
			//Create a ray, point the ray to where the mouse position is on the camera (Screen -> 2D World Conversion).
			hit = Physics2D.Raycast( GH.CameraRef.cameraComponentRef.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			//Did we hit something?
			if(hit.collider != null){
                // Only colliders carrying CanCreateOutline get the outline shader; other hits
                // leave the current outline in place.
                if (hit.collider.GetComponent<CanCreateOutline>() != null)
                {
                    if (lastHoveredItem == null)
                    {
                        hit.collider.GetComponent<Renderer>().material.shader = Shader.Find("Custom/Outline_2DSprite");
                        lastHoveredItem = hit.collider.gameObject;
                    }
                    // This runs after the block above, so a freshly stored item equals the hit and
                    // is not swapped twice in one frame.
                    if (lastHoveredItem != hit.collider.gameObject)
                    {
                        // Restore the previous item to the plain sprite shader before outlining
                        // the new one, so only one object is outlined at a time.
                        lastHoveredItem.GetComponent<Renderer>().material.shader = Shader.Find("Sprites/Diffuse");
                        lastHoveredItem = hit.collider.gameObject;
                        lastHoveredItem.GetComponent<Renderer>().material.shader = Shader.Find("Custom/Outline_2DSprite");
                    }
                }
			}else{
				 //No, so have our lastHoveredItem reset to normal shader by checking to see if it actually has something stored in it.
				if(lastHoveredItem){
					// Nothing is under the cursor, so the outline is cleared and the slot emptied
					// so the next hover starts fresh.
					lastHoveredItem.GetComponent<Renderer>().material.shader = Shader.Find("Sprites/Diffuse");
					lastHoveredItem = null;
				}
			}
		}
		//Handle Mouse Input
		if(canInteract){
			//PC client
			if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer){
				//Check if we clicked and if we did, check what we hit
				if(Input.GetMouseButtonDown(0)){
					//Create a ray handler of type RaycastHit
					RaycastHit2D hit;
					//Create a ray, point the ray to where the mouse position is on the camera (Screen -> 2D World Conversion).
					hit = Physics2D.Raycast( GH.CameraRef.cameraComponentRef.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
					//Now handle the hit.
					TakeLeftClick(hit);
				}
				//Check if we pressed and held and if we did, check what we hit
				if(Input.GetMouseButtonDown(1)){
					
				}
				//Check if we released our pressed and held and if we had, check what we hit (place down)
				if(Input.GetMouseButtonUp(0)){
					//Create a ray handler of type RaycastHit
					RaycastHit2D hit;
					//Create a ray, point the ray to where the mouse position is on the camera (Screen -> 2D World Conversion).
					hit = Physics2D.Raycast( GH.CameraRef.cameraComponentRef.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
					//Now handle the hit.
					TakeLeftRelease(hit);
				}
				//Check if we released our pressed and held and if we had, check what we hit (place down)
				if(Input.GetMouseButtonUp(1)){
					
				}
			//Phone/Tablet client
			}else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
				//Check to make sure the touch count is greater than 0
				if(Input.touchCount > 0){

					//Check if the first touch our client did (first touch is zero) is a BEGIN touch type (Analogous to a single click).
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						
						// The camera depth is set as z so ScreenToWorldPoint maps the touch onto
						// the scene plane rather than the near clip plane.
						Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, GH.CameraRef.GetCamDepth());
					
						// A zero direction makes the ray a point test at the touch position,
						// returning whatever collider covers that point.
						RaycastHit2D hit = Physics2D.Raycast( GH.CameraRef.cameraComponentRef.ScreenToWorldPoint(pos), Vector2.zero);
						TakeLeftClick(hit);
					}
				}
			}
		}
	}
	
	//Handle what we hit with our ray and take some action.
	public virtual void TakeLeftClick(RaycastHit2D hit){
        // Base handlers do nothing; rooms override these to act on their own tags.
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "A_TAG")
            {
                
            }
            else if (hit.collider.gameObject.tag == "ANOTHER_TAG")
            {
            }
        }
        else
        {
        }
	}
	//Same as left click but with release instead
	public virtual void TakeLeftRelease(RaycastHit2D hit){
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "A_TAG")
            {
                
            }
            else if (hit.collider.gameObject.tag == "ANOTHER_TAG")
            {
            }
        }
        else
        {
        }
	}
    //---------------------------Get()'s
	public bool GetCanInteract(){
		return canInteract;
	}
	#endregion
	

}
