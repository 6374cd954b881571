/*
 * Wires the three difficulty buttons so that each one, while the main menu allows clicks, locks
 * further clicks, hides the logo, plays its own start animation, sets the two GameHandler MF flags
 * and starts the game. Story turns both flags off, Normal turns both on, and Hardcore turns
 * gameplay on and UI off.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultyMenu : MonoBehaviour
{
	public GameHandler GH;
	public MainMenu MenuRef;
	public Animator animRef;

	public GameObject StoryBtn;
	public GameObject NormalBtn;
	public GameObject HardcoreBtn;

	private Button StoryBtnScript;
	private Button NormalBtnScript;
	private Button HardcoreBtnScript;

	private void Start()
	{
		transform.name = "DifficultyMenu";

		StoryBtnScript = StoryBtn.GetComponent<Button>();
		NormalBtnScript = NormalBtn.GetComponent<Button>();
		HardcoreBtnScript = HardcoreBtn.GetComponent<Button>();

		StoryBtnScript.onClick.AddListener(ClickedStory);
		NormalBtnScript.onClick.AddListener(ClickedNormal);
		HardcoreBtnScript.onClick.AddListener(ClickedHardcore);
	}

	private void ClickedStory()
	{
		if(MenuRef.GetCanClickButtons())
		{
			// Locking clicks first means a second press during the start animation does nothing.
			MenuRef.SetCanClickButtons(false);
			MenuRef.MainItemHolderAnim.SetTrigger("HideLogo");
			animRef.SetTrigger("StartStory");
			GH.SetMFGameplayEnabled(false);
			GH.SetMFUIEnabled(false);
			DoStartGame();
		}
	}

	private void ClickedNormal()
	{
		if(MenuRef.GetCanClickButtons())
		{
			MenuRef.SetCanClickButtons(false);
			MenuRef.MainItemHolderAnim.SetTrigger("HideLogo");
			animRef.SetTrigger("StartNormal");
			GH.SetMFGameplayEnabled(true);
			GH.SetMFUIEnabled(true);
			DoStartGame();
		}
	}

	private void ClickedHardcore()
	{
		if(MenuRef.GetCanClickButtons())
		{
			MenuRef.SetCanClickButtons(false);
			MenuRef.MainItemHolderAnim.SetTrigger("HideLogo");
			animRef.SetTrigger("StartHardcore");
			GH.SetMFGameplayEnabled(true);
			GH.SetMFUIEnabled(false);
			DoStartGame();
		}
	}

	/// <summary>
	/// All three handlers call this after setting the flags, so the start runs with the chosen mode
	/// already in place.
	/// </summary>
	private void DoStartGame()
	{
		GH.WrapperRef.PlayClickButtonSFX();
		MenuRef.DoNormalStart();
	}
}
