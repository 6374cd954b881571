// Stand-in for the community script AspectUtility: the size of the area the game draws in, which
// here is the whole screen.
using UnityEngine;

public class AspectUtility : MonoBehaviour
{
	public static int screenWidth { get { return Screen.width; } }
	public static int screenHeight { get { return Screen.height; } }
}
