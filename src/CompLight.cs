/*
 * Sets every GameObject in one inspector-assigned array active or inactive together, all on or all
 * off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/*
 * Toggles the shadow objects for the comp window.
 */

public class CompLight : MonoBehaviour 
{
	/// <summary>
	/// Every element must be assigned, because both loops call SetActive on each entry.
	/// </summary>
	public GameObject[] shadows_Array;
	
    public void TurnShadowsOn()
	{
		for(int i = 0; i < shadows_Array.Length; i++)
		{
			shadows_Array[i].SetActive(true);
		}
	}

	public void TurnShadowsOff()
	{
		for(int i = 0; i < shadows_Array.Length; i++)
		{
			shadows_Array[i].SetActive(false);
		}
	}
}
