/*
 * These facts drive a new game through its HUD: Start.NewGame, or Start.Continued for the reality
 * Monday, boots and enters the game, and EngineHost's Press, Hold and Release feed input while Run
 * advances time until a condition holds. AfterTheBackdropActivity waits until the player can move
 * and the room's menus exist. WalkOut then leaves the player clear of every volume, so that a
 * press of Interact is known to open a menu or the clock. The facts check the difficulty choice,
 * the intro narration and its voices, menu navigation, the clock and the gauge, and the menu
 * labels in the reality theme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using myNamespace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
	[Fact]
	public void HardcoreStartsTheGameWithFortitudeOnAndItsGaugeOff()
	{
		GameHandler gh = Start.NewGame("HardcoreBtn");
		// The hardcore start turns fortitude gameplay on and its UI off.
		Assert.True(gh.GetMFGameplayEnabled());
		Assert.False(gh.GetMFUIEnabled());
		Assert.True(gh.hasOngoingGame);
		Assert.NotNull(EngineHost.Find("GameHUDCanvas"));
		Assert.Null(EngineHost.Find("DifficultyMenu"));
	}

	[Fact]
	public void EveningIntroShowsEachLineOnceWithItsVoiceThenGoes()
	{
		List<string> shown = new List<string>();
		// Only text changes under a NarrationHolder path are recorded; the handler is removed in
		// finally, so it does not outlive this fact.
		Action<Text> record = t => { if (EngineHost.PathOf(t.transform).Contains("/NarrationHolder")) shown.Add(t.text); };
		EngineHost.TextChanged += record;
		try
		{
			GameHandler gh = Start.NewGame();
			AudioSource[] voices = gh.SoundRef.VoiceRefHandler.GetComponentsInChildren<AudioSource>();
			HashSet<string> voiced = new HashSet<string>();
			Assert.True(EngineHost.Run(30f, () =>
			{
				// Each frame a voice source is playing, the latest recorded line counts as voiced.
				if (voices.Any(v => v.isPlaying)) voiced.Add(shown.LastOrDefault());
				return !gh.WrapperRef.GameHUDScript.isShowingNarrative;
			}));
			// The intro array in use is found from the first recorded line.
			string[] lines = gh.NarrationTextRef.introduction_Array.First(a => a.Contains(shown[0]));
			Assert.Equal(string.Join("|", lines), string.Join("|", shown.Where(s => s != "")));
			// Blanks come only between lines: three lines show as a, "", b, "", c, which gives two
			// blanks.
			Assert.Equal(lines.Length - 1, shown.Count(s => s == ""));
			Assert.All(lines, l => Assert.Contains(l, voiced));
			Assert.Null(EngineHost.Find("NarrationHolder(Clone)"));
		}
		finally { EngineHost.TextChanged -= record; }
	}

	[Fact]
	public void WalkingIntoAVolumeShowsItsMenuOnInteractUpWrapsToBackAndEscapeLeavesIt()
	{
		GameHandler gh = Start.NewGame();
		PlayerInput pi = AfterTheBackdropActivity(gh);
		Assert.NotNull(pi.TutorialArrowRef);
		Assert.Contains(EngineHost.VisibleTexts(), t => t.Value == "Hallway");
		WalkOut(pi);
		EngineHost.Hold("Horizontal", 1f);
		Assert.True(EngineHost.Run(3f, () => pi.interactionVolume != null));
		EngineHost.Release("Horizontal");
		Assert.NotNull(gh.WrapperRef.GameHUDScript.InteractTutorialRef);
		InteractionMenu menu = pi.interactionVolume.GetComponent<BaseVolume>().InteractionMenuRef;

		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		Assert.True(menu.isInMenu && pi.isInInteractionMenu);
		// The filled slots must equal the items before the first BLANK.
		Assert.Equal(menu.Selections.MenuItems.TakeWhile(i => i.type != InteractionType.BLANK).Count(), menu.arrayOfMenuItems.Count(i => i != null));
		// Up from the item the menu opens on wraps to the last item, which this press of Interact
		// takes to close the menu.
		EngineHost.Press("Vertical", 1f);
		EngineHost.Press("Interact");
		Assert.False(menu.isInMenu || pi.isInInteractionMenu);
		// The item array is cleared within 3 seconds after the menu closes.
		Assert.True(EngineHost.Run(3f, () => menu.arrayOfMenuItems == null));

		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		Assert.True(menu.isInMenu);
		EngineHost.Press("EscapeButton");
		Assert.False(menu.isInMenu || pi.isInInteractionMenu);
		Assert.Equal(GameState.GAME, gh.CurrentState);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void InteractAwayFromVolumesShowsTheClockAndTheGauge()
	{
		GameHandler gh = Start.NewGame();
		PlayerInput pi = AfterTheBackdropActivity(gh);
		WalkOut(pi);
		GameHUD hud = gh.WrapperRef.GameHUDScript;
		// The clock does not exist until Interact is pressed away from a volume.
		Assert.Null(hud.clockRef);

		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		// The clock shows currentTime through FormatTime, and the gauge shows the fortitude stat
		// as text.
		Assert.Equal(gh.FormatTime(gh.currentTime), hud.clockRef.GetComponent<ClockUIHolder>().textGO.GetComponent<Text>().text);
		Assert.True(hud.CheckMentalFortitudeUIExists());
		Assert.Equal(gh.MentalFortitudeHandlerRef.GetMentalFortitudeStat().ToString(), EngineHost.Find("MentalFortitude(Clone)").transform.Find("MFHolder/Text").GetComponent<Text>().text);
		// Both count their 3 seconds, then hide, and the next press shows them again.
		Assert.True(EngineHost.Run(5f, () => hud.clockRef == null && !hud.CheckMentalFortitudeUIExists()));
		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		Assert.True(hud.clockRef != null && hud.CheckMentalFortitudeUIExists());
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void ARealityMondayLabelsEachMenuItem()
	{
		GameHandler gh = Start.Continued(g =>
		{
			Act.Reality(g);
			Act.SetTime(g, WeekDay.MONDAY, 12);
			g.SetCurrentRoomName("LivingRoom");
		});
		// The player is placed on BedVol directly instead of walking there; the 0.2-second run
		// lets the volume register before Interact.
		gh.CurrentRoomScript.player.transform.position = EngineHost.Find("BedVol").transform.position;
		EngineHost.Run(0.2f);
		EngineHost.Press("Interact");
		EngineHost.Run(0.5f);
		Text[] labels = EngineHost.Find("BedMenu").GetComponentsInChildren<Text>();
		Assert.NotEmpty(labels);
		// Every label under BedMenu must carry text.
		Assert.All(labels, t => Assert.NotEqual("", t.text));
	}

	/// <summary>Runs until the menu backdrop's activity has ended and the room's menus are up.</summary>
	static PlayerInput AfterTheBackdropActivity(GameHandler gh)
	{
		PlayerInput pi = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		Assert.True(EngineHost.Run(40f, () => !pi.isInteracting && pi.canGiveMovementInput
			&& EngineHost.Find("GameHUDCanvas").GetComponentsInChildren<InteractionMenu>().Length > 0));
		EngineHost.Run(0.2f);
		return pi;
	}

	/// <summary>Walks left until the player is in no volume.</summary>
	static void WalkOut(PlayerInput pi)
	{
		EngineHost.Hold("Horizontal", -1f);
		Assert.True(EngineHost.Run(3f, () => pi.interactionVolume == null));
		// Walking on for 0.3 seconds after leaving the volume keeps the player clear of its edge.
		EngineHost.Run(0.3f);
		EngineHost.Release("Horizontal");
		EngineHost.Run(0.2f);
	}
}
