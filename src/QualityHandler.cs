/*
 * On Start, records the current fullscreen state in player prefs and applies the saved vsync
 * setting, keeping the current vSyncCount when none is saved.
 */
using UnityEngine;

public class QualityHandler : MonoBehaviour
{
	public GameHandler GH;

	public bool hasRunInit;

	private void Start ()
	{
		if (GH == null)
			GH = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		LoadSettings();
		hasRunInit = true;
	}
		
	public void LoadSettings ()
	{
		PlayerPrefsX.SetBool("IsFullScreen", Screen.fullScreen);
		PlayerPrefs.Save();
		QualitySettings.vSyncCount = PlayerPrefs.GetInt("IsVSync", QualitySettings.vSyncCount);
	}
}
