/*
 * Holds the current theme and, on each change, sets which narration text set the GameHandler's
 * narration may play. Start looks up the GameHandler by object name if it was not assigned,
 * switches to reality when the GameHandler asks for that, and then sets hasRunInit.
 */
using UnityEngine;

public class ThemeHandler : MonoBehaviour
{
	//Set in editor
	public GameHandler GH;
	/// <summary>
	/// Keeps the enum's zero value, with narration flags untouched, until a setter runs.
	/// </summary>
	myNamespace.Theme currentTheme;
	public bool hasRunInit = false;

	public void Awake()
	{
	}

	public void Start()
	{
		if (GH == null)
		{
			GH = GameObject.Find ("GameHandler").GetComponent<GameHandler>();
		}
		if (GH.GetSetRealityOnStart ())
		{
			SetThemeToReality ();
		}

		hasRunInit = true;
	}

	public void SetThemeToReality()
	{
		currentTheme = myNamespace.Theme.REALITY;
		GH.NarrationTextRef.SetCanPlayNormalTexts (false);
		GH.NarrationTextRef.SetCanPlayRealityTexts (true);
	}

	public void SetThemeToNormal()
	{
		currentTheme = myNamespace.Theme.NORMAL;
		GH.NarrationTextRef.SetCanPlayNormalTexts (true);
		GH.NarrationTextRef.SetCanPlayRealityTexts (false);
	}

	public myNamespace.Theme CurrentTheme
	{
		get { return currentTheme; }
		set 
		{ 
			// Any value other than NORMAL selects reality.
			if (value == myNamespace.Theme.NORMAL)
			{
				SetThemeToNormal ();
			}
			else
			{
				SetThemeToReality ();
			}
		}
	}
}
