/*
 * Integration tests for workdays. They load a game saved in the hallway at a chosen weekday and
 * time, walk the player to the front door and follow the commute, the daily-choice question, the
 * desk and the way home, all through simulated input and frames of game time. ContinueAt builds
 * the starting save. GoToWork and AwaitChoice carry a test up to the question. PointAt, Click and
 * Drag move the pointer frame by frame to work the desk. The last tests call the handlers' checks
 * directly on a game sitting at the main menu. They cover late and missed days, which question
 * each day gets, relationship points and event chances with their cooldowns.
 */
using System.Linq;
using myNamespace;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WorkdayTests
{
	/// <summary>
	/// Prefix for the Resources paths of the daily-choice text assets. Tests read their expected
	/// strings from the same assets the game uses, so they check where a text comes from, not its
	/// wording.
	/// </summary>
	const string DC = "TextAssets/DailyChoices/";

	/// <summary>A game saved in the hallway on this day and time (and what setUp changes), continued from the main menu.</summary>
	static GameHandler ContinueAt(WeekDay day, int time, System.Action<GameHandler> setUp = null)
	{
		// This lambda runs on the first booted game before it is saved. Every value it sets is
		// therefore what the continued game loads. The room is the hallway so that GoToWork's walk
		// down reaches the front door.
		GameHandler gh = Start.Continued(g =>
		{
			g.currentWeekday = day;
			g.currentTime = time;
			g.SetCurrentRoomName("Hallway");
			if (setUp != null) setUp(g);
		});
		// Two more seconds of game time pass before any caller reads the room's player.
		EngineHost.Run(2f);
		return gh;
	}

	/// <summary>Walks down to the front door and chooses its first item, "Go to work".</summary>
	static void GoToWork(GameHandler gh)
	{
		// The component is looked up once; its interactionVolume is checked on each frame that
		// follows.
		PlayerInput input = gh.CurrentRoomScript.player.GetComponent<PlayerInput>();
		EngineHost.Hold("Vertical", -1f);
		// Down is held until the player stands in the front door's volume, for at most 2 s. The
		// axis is then let go so the player stops there.
		Assert.True(EngineHost.Run(2f, () => input.interactionVolume != null && input.interactionVolume.name == "FrontDoorVol"));
		EngineHost.Release("Vertical");
		EngineHost.Press("Interact");
		// The first Interact opens the door's menu. The second takes the item selected when the
		// menu opens, which this wait expects to be "Go to work".
		Assert.True(EngineHost.Run(2f, () => Start.Shown("Go to work")));
		EngineHost.Press("Interact");
	}

	/// <summary>Waits until the daily choice has typed its texts and selected a button for the player.</summary>
	static void AwaitChoice()
	{
		// The canvas existing is not enough. The wait also needs a button selected by the event
		// system, which the summary ties to the texts being fully typed.
		Assert.True(EngineHost.Run(60f, () => EngineHost.Find("DailyChoiceCanvas") != null && EventSystem.current.currentSelectedGameObject != null));
		EngineHost.Run(1f);
	}

	static string Asset(string path) { return Resources.Load<TextAsset>(path).text; }
	static Text TextOf(string name) { return EngineHost.Find(name).GetComponent<Text>(); }

	/// <summary>Keeps the pointer on a world point while the camera follows it.</summary>
	static void PointAt(GameHandler gh, Vector3 world, float seconds = 1.5f)
	{
		// Steps of 1/30 s for the given seconds, about 45 frames at the default 1.5. The screen
		// point is recomputed on every frame because the camera follows the pointer, so a point
		// fixed once would drift off the world position.
		for (float t = 0; t < seconds; t += 1f / 30f)
		{
			EngineHost.SetMousePosition(gh.CameraRef.cameraComponentRef.WorldToScreenPoint(world));
			EngineHost.Step(1f / 30f);
		}
	}

	/// <summary>
	/// Points at the object, then holds the left button for one frame and releases it for one
	/// frame.
	/// </summary>
	static void Click(GameHandler gh, GameObject target)
	{
		PointAt(gh, target.transform.position);
		EngineHost.HoldMouseButton(0); EngineHost.Step(1f / 30f);
		EngineHost.HoldMouseButton(0, false); EngineHost.Step(1f / 30f);
	}

	/// <summary>
	/// The button goes down over the object and stays down while the pointer follows the target for
	/// 3 s, so the grabbed object is carried along. It is released only at the end.
	/// </summary>
	static void Drag(GameHandler gh, GameObject target, Vector3 to)
	{
		PointAt(gh, target.transform.position);
		EngineHost.HoldMouseButton(0); EngineHost.Step(1f / 30f);
		PointAt(gh, to, 3f);
		EngineHost.HoldMouseButton(0, false); EngineHost.Step(1f / 30f);
	}

	[Fact]
	public void OnMondayTheCommuteCountsTheDayUpToTheDesk()
	{
		// 7 * 3600 s is 07:00 on Monday, before the late threshold tested further down.
		GameHandler gh = ContinueAt(WeekDay.MONDAY, 7 * 3600);
		GoToWork(gh);
		Assert.True(EngineHost.Run(20f, () => EngineHost.Find("DayCounterCanvas") != null));
		Assert.True(EngineHost.Run(10f, () => TextOf("DayText").text == "Monday"));
		// The counter's clock must run on to 17:something before the desk appears.
		Assert.True(EngineHost.Run(30f, () => TextOf("TimeText").text.StartsWith("17:")));
		Assert.True(EngineHost.Run(10f, () => gh.WrapperRef.WorkspaceUIScript != null));
		Assert.Equal(GameState.WORKSPACE, gh.CurrentState);
		Assert.Null(EngineHost.Find("DayCounterCanvas"));
		// The Monday question has the id "Mon", and it is recorded as the last daily choice.
		Assert.Equal("Mon", gh.DailyChoiceHandlerRef.GetLastDC().question);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void TheDailyChoiceAsksItsQuestionLocksAOnLowFortitudeAndCountsTheAnswer()
	{
		// Only question 5 is left for Tuesday; its choice A asks for 45 mental fortitude.
		GameHandler gh = ContinueAt(WeekDay.TUESDAY, 7 * 3600, g =>
		{
			// Five flags, one per numbered question. Only the fifth is true, so question 5 is the
			// only one Tuesday can draw.
			g.DailyChoiceHandlerRef.availableDailyChoices = new[] { false, false, false, false, true };
			// 30 is below the 45 that choice A needs, so A should show its requirement and refuse
			// the click.
			g.MentalFortitudeHandlerRef.SetMentalFortitudeStat(30);
		});
		GoToWork(gh);
		// While the question is typed, a click only speeds it up: no choice can be made yet.
		Assert.True(EngineHost.Run(60f, () => EngineHost.Find("QuestionText") != null && TextOf("QuestionText").text.Length > 0));
		// Click returns false here because the buttons do not take a choice while the question is
		// still being typed.
		Assert.False(EngineHost.Click("ChoiceBBtn"));
		AwaitChoice();
		Assert.Equal(Asset(DC + "NM/Q5/Question"), TextOf("QuestionText").text);
		Assert.Equal(Asset(DC + "NM/Q5/ChoiceB"), gh.WrapperRef.DailyChoiceUIScript.ChoiceBText.text);
		Assert.Equal(Asset(DC + "NM/Q5/ChoiceA") + " Requires 45", gh.WrapperRef.DailyChoiceUIScript.ChoiceAText.text);
		Assert.False(EngineHost.Click("ChoiceABtn"));
		Assert.True(EngineHost.Click("ChoiceBBtn"));

		// Points are in the order Will, Jenny, Amy, starting from zero. Answer B of question 5
		// gives Amy 2, and that makes her the main relationship.
		Assert.Equal(new[] { 0, 0, 2 }, gh.RelationshipHandlerRef.GetRelationshipPoints_Array());
		Assert.Equal(RelationshipHandler.Relationships.AMY, gh.RelationshipHandlerRef.CurrentMainRelationship);
		Assert.True(EngineHost.Run(30f, () => gh.WorkspaceGO != null));
		Assert.Null(EngineHost.Find("DailyChoiceCanvas"));
		// Between 18:15 (65700 s) and 18:24 (66240 s) after the choice.
		Assert.InRange(gh.currentTime, 18 * 3600 + 15 * 60, 18 * 3600 + 24 * 60);
		Assert.True(EngineHost.Run(20f, () => EngineHost.Find("LeftDiaryText") != null && TextOf("LeftDiaryText").text == Asset(DC + "NM/Q5/DiaryB/Left")));
		// Every question is offered again once the last one is used.
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, gh.DailyChoiceHandlerRef.GetAvailableQuestions());
	}

	[Fact]
	public void LeavingEarlyOnFridaySkipsTheDeskAndKeepsTheDoorShut()
	{
		// The doubts about leaving (the door's text trees) were had on the days before.
		GameHandler gh = ContinueAt(WeekDay.FRIDAY, 7 * 3600, g => g.TextTreeRef.minorLeaveForWork_Checker = new[] { true, true });
		GoToWork(gh);
		AwaitChoice();
		Assert.Equal(Asset(DC + "NM/QFri/ChoiceB"), gh.WrapperRef.DailyChoiceUIScript.ChoiceBText.text);
		Assert.True(EngineHost.Click("ChoiceBBtn"));
		// Answer B sends the player back into the hallway instead of to the desk.
		Assert.True(EngineHost.Run(40f, () => gh.CurrentRoom != null && gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		Assert.Equal("Hallway", gh.CurrentRoom.name);
		Assert.False(Start.Logged("Workdays dirty"));
		Assert.True(Start.Logged("Steam achievement unlocked: RETURN_FRI_NM"));
		// After going home early the front door offers no interaction, and work is no longer
		// possible that day.
		Assert.False(gh.InteractionChoiceRef.FrontDoorSelection.canTakeInteraction);
		Assert.False(gh.WorkHandlerRef.CheckCanWork());
	}

	[Fact]
	public void OnThursdayTheDoorsTreeAnsweredGoAnywayByKeyboardGoesToWork()
	{
		// On Thursday the door first asks through a text tree before the commute.
		GameHandler gh = ContinueAt(WeekDay.THURSDAY, 7 * 3600);
		GoToWork(gh);
		// Return clicks the selected first answer; right, then Return, the second.
		Assert.True(EngineHost.Run(20f, () => Start.Shown("Open it")));
		EngineHost.Run(1f);
		// Return presses the selected first answer "Open it". The tree then moves on to the answer
		// that includes "Go anyway".
		EngineHost.PressKey(KeyCode.Return);
		Assert.True(EngineHost.Run(20f, () => Start.Shown("Go anyway")));
		EngineHost.Run(1f);
		// Right moves the selection to the second answer before Return presses it.
		EngineHost.Press("Horizontal", 1f);
		EngineHost.PressKey(KeyCode.Return);
		// The daily choice at work comes; the first answer would have kept the player home.
		AwaitChoice();
	}

	[Fact]
	public void AtTheDeskTheMouseMovesThingsAndInteractGoesHome()
	{
		GameHandler gh = ContinueAt(WeekDay.MONDAY, 7 * 3600);
		GoToWork(gh);
		// The desk is ready once the workplace mouse input is set, which can take up to 90 s after
		// the door.
		Assert.True(EngineHost.Run(90f, () => gh.MouseInputRef is MI_Workplace));
		// No answer is clicked here, yet the desk shows the texts of answer A of the Monday
		// question.
		Assert.Equal(Asset(DC + "NM/QMon/DiaryA/Left"), TextOf("LeftDiaryText").text);
		Assert.Equal(Asset(DC + "NM/QMon/DiaryA/Right"), TextOf("RightDiaryText").text);
		Assert.Equal(Asset(DC + "NM/QMon/NotebookA"), TextOf("NotebookText").text);
		PostIt[] postIts = gh.WorkspaceGO.GetComponentsInChildren<PostIt>();
		// The five post-its hold P1 to P5 in the order GetComponentsInChildren returns them.
		Assert.Equal(Enumerable.Range(1, 5).Select(n => Asset(DC + "NM/QMon/PostItsA/P" + n)),
			postIts.Select(p => p.GetComponentsInChildren<Text>()[0].text));

		// The post-it on top where the pointer grabs is lifted above the others and follows.
		GameObject postIt = Physics2D.Raycast(postIts[0].transform.position, Vector2.zero).collider.gameObject;
		// A raycast with a zero direction returns the collider at that point. That is the post-it
		// on top there, which may be a different one from postIts[0].
		Drag(gh, postIt, new Vector3(10.5f, -2f, 0));
		Assert.True(Vector2.Distance(new Vector2(10.5f, -2f), postIt.transform.position) < 0.2f);
		// A dragged post-it gets sorting order 6, which lifts it above the others.
		Assert.Equal(6, postIt.GetComponent<Renderer>().sortingOrder);
		// With no eye tracker present the camera follows the mouse to the right.
		Assert.True(Camera.main.transform.position.x > 1f);

		GameObject mouse = GameObject.FindGameObjectWithTag("WorkspaceMouseGO");
		Drag(gh, mouse, new Vector3(9f, 6f, 0));
		Assert.True(Vector2.Distance(new Vector2(9f, 6f), mouse.transform.position) < 0.2f);

		Pencil pencil = Object.FindObjectOfType<Pencil>();
		Quaternion turned = pencil.transform.rotation;
		Click(gh, pencil.gameObject);
		Assert.NotEqual(turned, pencil.transform.rotation);
		// A click turns the pencil, which stays within 0.71 units of its recorded original
		// position.
		Assert.True(Vector3.Distance(pencil.originalPos, pencil.transform.position) <= 0.71f);

		// The stick lowest in sorting order is the one taken; after a click its order is 2.
		GameObject stick = gh.WorkspaceGO.GetComponentsInChildren<FoodBoxStick>().OrderBy(s => s.GetComponent<SpriteRenderer>().sortingOrder).First().gameObject;
		Click(gh, stick);
		Assert.Equal(2, stick.GetComponent<SpriteRenderer>().sortingOrder);

		CompScreenButton screen = Object.FindObjectOfType<CompScreenButton>();
		Click(gh, screen.gameObject);
		Assert.False(screen.screenIsOn);

		// Interact leaves the desk. Workspace and mouse input are both cleared, and time lands in
		// the same 18:15 to 18:24 window.
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(20f, () => gh.CurrentRoom != null && gh.CurrentRoomScript.player.GetComponent<PlayerInput>().canMove));
		Assert.Equal("Hallway", gh.CurrentRoom.name);
		Assert.Null(gh.WorkspaceGO);
		Assert.Null(gh.MouseInputRef);
		Assert.InRange(gh.currentTime, 18 * 3600 + 15 * 60, 18 * 3600 + 24 * 60);
		Assert.False(Start.Logged("Exception"));
	}

	[Fact]
	public void ArrivingAfterEightCountsALateDayThatIsKept()
	{
		// 8 * 3600 + 600 is 29400 s, 08:10, past the 08:00 limit (28800) for very late.
		GameHandler gh = ContinueAt(WeekDay.WEDNESDAY, 8 * 3600 + 600);
		// The folder is kept so the second start can load what this game saved when it ended.
		string data = Application.persistentDataPath;
		GoToWork(gh);
		AwaitChoice();
		Assert.True(EngineHost.Click("ChoiceBBtn"));
		Assert.True(EngineHost.Run(40f, () => gh.WrapperRef.WorkspaceUIScript != null));
		Assert.Equal(WorkTimeStatus.VERY_LATE, gh.WorkHandlerRef.LateStatus);
		Assert.Equal(1, gh.WorkHandlerRef.numOfWorkdaysLate);
		// The late post-it's path is built from the question drawn that day. For question 3 it is
		// "TextAssets/DailyChoices/NM/Q3/PostItsBStat/Late".
		string late = DC + "NM/Q" + gh.DailyChoiceHandlerRef.GetLastDC().question + "/PostItsBStat/Late";
		Assert.Contains(Asset(late), gh.WorkspaceGO.GetComponentsInChildren<PostIt>().Select(p => p.GetComponentsInChildren<Text>()[0].text));
		Assert.True(EngineHost.Run(60f, () => gh.MouseInputRef != null));
		EngineHost.Press("Interact");
		Assert.True(EngineHost.Run(20f, () => gh.CurrentRoom != null));

		// A fresh start on the same folder must still count one late day on Wednesday.
		gh = Start.ToMainMenu(data);
		Assert.Equal(1, gh.WorkHandlerRef.numOfWorkdaysLate);
		Assert.Equal(WeekDay.WEDNESDAY, gh.currentWeekday);
	}

	[Fact]
	public void LateAfterHalfPastSevenVeryLateAfterEightOnWorkdays()
	{
		GameHandler gh = Start.ToMainMenu();
		gh.currentWeekday = WeekDay.TUESDAY;
		// 27000 is 07:30 and still on time. 27060 (07:31) up to 28800 (08:00) is late. 28860
		// (08:01) up to 43140 (11:59) is very late. At 43200, noon, the check no longer counts
		// lateness.
		var times = new[] { (27000, WorkTimeStatus.NOT_LATE), (27060, WorkTimeStatus.LATE), (28800, WorkTimeStatus.LATE),
			(28860, WorkTimeStatus.VERY_LATE), (43140, WorkTimeStatus.VERY_LATE), (43200, WorkTimeStatus.NOT_LATE) };
		foreach (var (time, status) in times)
		{
			gh.currentTime = time;
			Assert.Equal(status, gh.WorkHandlerRef.CheckLateStatus());
		}
		// Saturday is not a workday, so 09:00 is not late.
		gh.currentWeekday = WeekDay.SATURDAY;
		gh.currentTime = 9 * 3600;
		Assert.Equal(WorkTimeStatus.NOT_LATE, gh.WorkHandlerRef.CheckLateStatus());
	}

	[Fact]
	public void AMissedWorkdayCountsOnceAWeekdayBetweenNoonAndFour()
	{
		GameHandler gh = Start.ToMainMenu();
		WorkHandler work = gh.WorkHandlerRef;
		gh.currentWeekday = WeekDay.THURSDAY;
		gh.currentTime = 11 * 3600;
		// The daily checks are cleared so that the missed-day count starts from this Thursday.
		work.ResetDailyWorkChecks();
		// 11:00 plus one hour is exactly 12:00, which does not yet count as missed.
		gh.AddTime(3600, false, 0, false, null, false);
		Assert.Equal(0, work.numOfWorkdaysMissed);
		// 12:01, then 13:01: the player is still home inside the window, so one missed day is
		// counted and the first-time achievement is logged.
		gh.AddTime(60, false, 0, false, null, false);
		gh.AddTime(3600, false, 0, false, null, false);
		Assert.Equal(1, work.numOfWorkdaysMissed);
		Assert.True(Start.Logged("Steam achievement unlocked: STAYED_HOME_FIRST"));
		// Friday at 16:00 is past the window; Saturday is no workday.
		gh.AddTime(24 * 3600 - (12 * 3600 + 60) + 3 * 3600, false, 0, false, null, false);
		Assert.Equal(WeekDay.FRIDAY, gh.currentWeekday);
		Assert.Equal(1, work.numOfWorkdaysMissed);
		gh.AddTime(21 * 3600, false, 0, false, null, false);
		Assert.Equal(WeekDay.SATURDAY, gh.currentWeekday);
		Assert.Equal(1, work.numOfWorkdaysMissed);
	}

	[Fact]
	public void EachWorkdayGetsItsQuestion()
	{
		GameHandler gh = Start.ToMainMenu();
		// On Tuesday and Wednesday a question still unused this week: here only the third.
		gh.DailyChoiceHandlerRef.availableDailyChoices = new[] { false, false, true, false, false };
		// In the normal theme Thursday and Friday have fixed questions. In the reality theme every
		// weekday has its own.
		var days = new[] { (Theme.NORMAL, WeekDay.TUESDAY, "NM/Q3"), (Theme.NORMAL, WeekDay.THURSDAY, "NM/QThu"), (Theme.NORMAL, WeekDay.FRIDAY, "NM/QFri"),
			(Theme.REALITY, WeekDay.MONDAY, "RM/QR_Mon"), (Theme.REALITY, WeekDay.TUESDAY, "RM/QR_Tue"), (Theme.REALITY, WeekDay.WEDNESDAY, "RM/QR_Wed"),
			(Theme.REALITY, WeekDay.THURSDAY, "RM/QR_Thu"), (Theme.REALITY, WeekDay.FRIDAY, "RM/QR_Fri") };
		foreach (var (theme, day, question) in days)
		{
			gh.ThemeHandlerRef.CurrentTheme = theme;
			gh.currentWeekday = day;
			gh.WrapperRef.CreateDailyChoice();
			Assert.True(EngineHost.Run(20f, () => TextOf("QuestionText").text == Asset(DC + question + "/Question")), question);
			// Each choice is removed and a frame is stepped before the next one is created on the
			// same wrapper.
			gh.WrapperRef.RemoveDailyChoice();
			EngineHost.Step(1f / 30f);
		}
	}

	[Fact]
	public void EachAnswerGivesItsRelationshipPoints()
	{
		GameHandler gh = Start.ToMainMenu();
		RelationshipHandler people = gh.RelationshipHandlerRef;
		// Points of Will, Jenny and Amy after an answer, in each theme.
		var answers = new[] { (Theme.NORMAL, "4", "A", new[] { 4, 0, 0 }), (Theme.REALITY, "R_Mon", "B", new[] { 2, 2, 0 }) };
		foreach (var (theme, question, answer, points) in answers)
		{
			gh.ThemeHandlerRef.CurrentTheme = theme;
			// Points are reset to zero before each answer, so the expected array is just what that
			// answer adds.
			people.SetRelationshipPoints_Array(new int[3]);
			people.UpdatePointsFromDailyChoice(question, answer);
			Assert.Equal(points, people.GetRelationshipPoints_Array());
		}

		// The main relationship passes only to someone strictly ahead.
		gh.ThemeHandlerRef.CurrentTheme = Theme.NORMAL;
		people.SetRelationshipPoints_Array(new int[3]);
		// Will is made main before three answers. The test then checks that the title moved to
		// Jenny, who ends strictly ahead.
		people.CurrentMainRelationship = RelationshipHandler.Relationships.WILL;
		people.UpdatePointsFromDailyChoice("5", "A");
		people.UpdatePointsFromDailyChoice("2", "A");
		people.UpdatePointsFromDailyChoice("Thu", "B");
		Assert.Equal(RelationshipHandler.Relationships.JENNY, people.CurrentMainRelationship);
	}

	[Fact]
	public void EventChancesAndCooldownsFollowTheDays()
	{
		// A new game starts on Sunday, the first day these rolls see.
		GameHandler gh = Start.NewGame();
		EventChanceHandler events = gh.EventChanceRef;
		System.Action nextDay = () => gh.AddTime(24 * 3600, false, 0, false, null, false);

		// Sunday: no plate drops; one pill a day.
		Assert.False(events.RollEventChance(EventDepressionType.DROP_PLATE));
		Assert.True(events.RollEventChance(EventDepressionType.TAKE_PILL));
		// A second pill roll on the same day fails; the Monday pill then makes the count 2.
		Assert.False(events.RollEventChance(EventDepressionType.TAKE_PILL));
		nextDay();
		Assert.Equal(WeekDay.MONDAY, gh.currentWeekday);
		Assert.True(events.RollEventChance(EventDepressionType.DROP_PLATE));
		// On Monday the plate drop is certain: the logged chance is 1.
		Assert.True(Start.Logged("Chance to get DROP_PLATE was: 1"));
		Assert.True(events.RollEventChance(EventDepressionType.TAKE_PILL));
		Assert.Equal(2, events.numOfPillsTaken);
		// A spider keeps the next one away for two days.
		events.SetCanGetSpider(false);
		nextDay();
		Assert.True(events.RollEventChance(EventDepressionType.DROP_PLATE));
		Assert.False(events.GetCanGetSpider());
		// A dropped plate does not drop again that week.
		events.canDropPlate = false;
		nextDay();
		Assert.True(events.GetCanGetSpider());
		Assert.False(events.RollEventChance(EventDepressionType.DROP_PLATE));
		events.canDropPlate = true;
		// From Wednesday the guarantee is over and the chance starts its climb.
		events.RollEventChance(EventDepressionType.DROP_PLATE);
		// On Wednesday the logged chance has fallen to 0.4.
		Assert.True(Start.Logged("Chance to get DROP_PLATE was: 0.4"));
		// At this point in the week the throw-up, spider and fall-asleep rolls all come out false.
		Assert.False(events.RollEventChance(EventDepressionType.THROW_UP));
		Assert.False(events.RollEventChance(EventDepressionType.NONE, EventLonelinessType.NONE, EventPhobiaType.SPAWN_SPIDER));
		Assert.False(events.RollEventChance(EventDepressionType.FALL_ASLEEP));
	}
}
