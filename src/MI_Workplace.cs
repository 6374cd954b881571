/*
 * Handles the workplace screen's left clicks and releases. The base class raycasts at the cursor
 * and calls these overrides. A click is routed by the hit collider's tag. A click on the workspace
 * mouse or a post-it stores that object and sets its moveTowardsMouse flag, so it stays held until
 * the release. A click on the screen button, pencil or food box stick triggers a one-off action on
 * that object.
 */
using UnityEngine;

public class MI_Workplace : MouseInputBase{
    /// <summary>
    /// Holds the workspace mouse from its click until the next release. While it is null, a release
    /// skips the mouse.
    /// </summary>
    protected GameObject mouseGO;
    protected GameObject postItGO;
	//-------------------------------------Input Handles
	
	
	//--------------------------Input Processing Overriden
	
	public override void TakeLeftClick(RaycastHit2D hit){
        if (hit.collider != null)
        {
            if (hit.collider.gameObject.tag == "WorkspaceMouseGO")
            {
                GH.SoundRef.SFXRef.PlayRandomMouseClick();
                mouseGO = hit.collider.gameObject;
                mouseGO.GetComponent<MovableMouse>().moveTowardsMouse = true;
            }
            else if (hit.collider.gameObject.tag == "WorkspaceScreenButton")
            {
                hit.collider.gameObject.GetComponent<CompScreenButton>().ToggleScreen();
            }
            else if (hit.collider.gameObject.tag == "WorkspacePostit")
            {
				postItGO = hit.collider.gameObject;
                postItGO.GetComponent<PostIt>().moveTowardsMouse = true;
                postItGO.GetComponent<PostIt>().OnSelect();
                // The post-it is passed to the Workspace only after OnSelect has run on it.
                GH.WorkspaceGO.GetComponent<Workspace>().UpdatePostItOrder(postItGO);
            }
			else if (hit.collider.gameObject.tag == "WorkspacePencil")
            {
                hit.collider.gameObject.GetComponent<Pencil>().RandomizeRotation();
            }
			else if (hit.collider.gameObject.tag == "WorkspaceFoodBoxStick")
            {
                hit.collider.transform.GetComponent<FoodBoxStick>().RandomizeRotation(true);
            }
       }
        else
        {
        }
	}
	public override void TakeLeftRelease(RaycastHit2D hit){
        // The release ignores its hit, so a held object is let go wherever the cursor ends up. The
        // mouse and the post-it are checked separately, and each field is cleared so the next
        // release does nothing.
        if (mouseGO != null)
        {
            mouseGO.GetComponent<MovableMouse>().moveTowardsMouse = false;
            mouseGO = null;
        }
        if (postItGO != null)
        {
            postItGO.GetComponent<PostIt>().OnRelease();
            postItGO.GetComponent<PostIt>().moveTowardsMouse = false;
            postItGO = null;
        }
	}
}
