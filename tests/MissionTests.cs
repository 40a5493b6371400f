/*
 * Plays through mission lists, mission info, the tutorial, game over and progress saving in
 * scripted sessions, checking the printed screens and the saved counts left behind. Most tests
 * seed Skip and Drag, so Play on mission info goes straight into the game area. There, Finish ends
 * the mission and a two-second wait brings the game over screen. Locked reads one mission's state
 * out of a listing, and the theories repeat one script over several levels or saved counts.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Mission lists, mission info and the tutorial, progress and the game over screen.</summary>
public class MissionTests
{
	/// <summary>
	/// These are the two values the tutorial test leaves saved: the tutorial marked as seen and
	/// drag aiming chosen. Seeding them lets Play lead into play with no tutorial page.
	/// </summary>
	const string Skip = "Tutorial=1", Drag = "DragInput=1";

	/// <summary>
	/// Returns true when mission piMission's entry ends in the LockedButton tag. The space after
	/// the number keeps Mission1 from matching Mission10. [^\[\]]* keeps the match inside the
	/// entry's own brackets, so it cannot run on into a later mission.
	/// </summary>
	static bool Locked(string pStep, int piMission)
	{
		return Regex.IsMatch(pStep, $@"\[Mission{piMission} ""[^\[\]]*\[LockedButton\]\]");
	}

	[Theory]
	[InlineData(0, "Level 1", "MISSION AREA 1", "[Mission1 \"1 : First Shot\" \"2\" \"0\" \"0\" \"6\"]", "[Mission20 \"20 : Yard Master\" \"8\" \"2\" \"2\" \"18\"")]
	[InlineData(1, "Level 2", "MISSION AREA 2", "[Mission1 \"1 : New Ground\" \"3\" \"0\" \"0\" \"8\"]", "[Mission20 \"20 : Warden\" \"9\" \"3\" \"3\" \"20\"")]
	[InlineData(2, "Level 3", "MISSION AREA 3", "[Mission1 \"1 : Final Yard\" \"4\" \"0\" \"0\" \"10\"]", "[Mission20 \"20 : Legend\" \"10\" \"4\" \"3\" \"22\"")]
	public void UnlockedLevelListsItsTwentyMissionsFromItsFile(int piUnlocked, string pLevel, string pArea, string pFirst, string pLast)
	{
		// UnlockedLevel 0, 1 or 2 opens Level 1, 2 or 3, so each row taps a level that is open.
		var s = new Session("UnlockedLevel=" + piUnlocked);
		s.Run("wait 5; tap Play; tap " + pLevel);
		var tList = s.Step("tap " + pLevel);
		// Each entry quotes its number and title followed by four numbers. The list starts with
		// Back and Reset and must hold the first and twentieth missions and the area title.
		Assert.Contains("screen MissionSelectionScreen: [Back] [Reset] " + pFirst, tList);
		Assert.Contains(pLast, tList);
		Assert.Contains("\"" + pArea + "\"", tList);
		// On level selection, "[Level N]" with the bracket right after the name means that level
		// has no {Locked} tag.
		Assert.Contains("[" + pLevel + "]", s.Step("tap Play"));
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(25, 20)]
	public void FinishedMissionsOpenTheNextOne(int piFinished, int piLastOpen)
	{
		// With 3 finished, Missions 1 to 4 are open: the finished three plus the next one. With 25
		// finished all twenty are open, since the list has only twenty entries.
		var s = new Session("LevelOneFinishedMission=" + piFinished);
		s.Run("wait 5; tap Play; tap Level 1");
		var tList = s.Step("tap Level 1");
		// Every entry is checked: it must be locked exactly when its number is past the last open
		// one.
		for (int i = 1; i <= 20; i++)
			Assert.Equal(i > piLastOpen, Locked(tList, i));
	}

	[Fact]
	public void LockedMissionShowsLockedInfoAndBackGoesToMainMenu()
	{
		var s = new Session("LevelOneFinishedMission=3");
		s.Run("wait 5; tap Play; tap Level 1; tap Mission5; tap OK; tap Back");
		// With 3 finished, Mission5 is past the open Mission4, so it shows the locked notice
		// instead of mission info.
		Assert.Contains("screen MissionLockedInfo: [OK] \"Finish all the previous missions.\"", s.Step("tap Mission5"));
		Assert.DoesNotContain("MissionInfo", s.Step("tap Mission5"));
		Assert.DoesNotContain("MissionLockedInfo", s.Step("tap OK"));
		// Back on the mission list goes to the main menu, not to level selection.
		Assert.Contains("screen MainMenu", s.Step("tap Back"));
		Assert.DoesNotContain("MissionSelectionScreen", s.Step("tap Back"));
	}

	[Fact]
	public void MissionInfoLeadsThroughTheTutorialOnceThenStraightToPlay()
	{
		// A fresh session has seen no tutorial and has gyro chosen.
		var s = new Session();
		s.Run("wait 5; tap Play; tap Level 1; tap Mission1; tap Play; tap Gyro; tap Play; tap Pause; tap Retry; tap Play");
		Assert.Contains("screen MissionInfo: [Play] \"Kill 2 prisoners with 6 bullets.\" \"First Shot\"", s.Step("tap Mission1"));
		// The second Play, on mission info, shows the tutorial page with gyro chosen, and the Gyro
		// tap switches to drag.
		Assert.Contains("screen TutorialPage: [Play] \"Aim with the joystick on the right or by tilting, then fire.\" [Drag {Off}] [Gyro {On}] \"Kill 2 prisoners with 6 bullets.\"", s.Step("tap Play", 2));
		Assert.Contains("[Drag {On}] [Gyro {Off}]", s.Step("tap Gyro"));
		// Drag chosen, so no calibration: the countdown leads into play.
		Assert.Contains("screen GameArea: [Pause] [Finish] [BulletTrigger] [ZoomIn] \"6/6\" \"Shoot : 0/2\"", s.Step("tap Play", 3));
		// Pause then Retry lands on mission info again. The fourth Play goes into the game with no
		// tutorial page, and both choices stay saved.
		Assert.Contains("screen MissionInfo", s.Step("tap Retry"));
		Assert.Contains("screen GameArea", s.Step("tap Play", 4));
		Assert.DoesNotContain("TutorialPage", s.Step("tap Play", 4));
		Assert.Equal(1, s.Saved("Tutorial"));
		Assert.Equal(1, s.Saved("DragInput"));
		// With drag chosen earlier the page shows it; the back key starts the mission in its level as Play does.
		var b = new Session("DragInput=1");
		b.Run("wait 5; tap Play; tap Level 1; tap Mission1; tap Play; back");
		Assert.Contains("[Drag {On}] [Gyro {Off}]", b.Step("tap Play", 2));
		// In the second session the back key on the tutorial page starts play. The game area line
		// must be followed, after an optional \r, by a line starting "aim ".
		Assert.Matches("screen GameArea: .*\"Shoot : 0/2\"\r?\naim ", b.Step("back"));
	}

	[Theory]
	[InlineData("Mission5", 5)]
	[InlineData("Mission6", 6)]
	public void ProgressCountsOnlyOnTheFurthestMission(string pMission, int piFinished)
	{
		// With 5 finished, Mission6 is the furthest open mission. Finishing it raises the count to
		// 6, while replaying Mission5 leaves it at 5.
		var s = new Session(Skip, Drag, "LevelOneFinishedMission=5");
		s.Run("wait 5; tap Play; tap Level 1; tap " + pMission + "; tap Play; tap Finish; wait 2");
		Assert.Contains("\"MISSION ACCOMPLISHED\"", s.Step("wait 2"));
		Assert.Equal(piFinished, s.Saved("LevelOneFinishedMission"));
	}

	[Theory]
	[InlineData("Level 1", "LevelOneFinishedMission=19", "UnlockedLevel=0", 1, "New Ground", "Level 2 {Locked}")]
	[InlineData("Level 3", "LevelThreeFinishedMission=19", "UnlockedLevel=2", 2, "Final Yard", "Level 3 {Locked}")]
	// Replaying level 1's twentieth unlocks nothing more.
	[InlineData("Level 1", "LevelOneFinishedMission=19", "UnlockedLevel=1", 1, "New Ground", "Level 2 {Locked}")]
	public void TwentiethMissionMovesOnToTheNextLevel(string pLevel, string pFinished, string pUnlocked, int piUnlocked, string pNext, string pNoLonger)
	{
		// tap Play occurs four times: main menu to levels, mission info to game, mission info
		// after Next to game, and main menu after Home to levels, which the last check reads.
		var s = new Session(Skip, Drag, pFinished, pUnlocked);
		s.Run("wait 5; tap Play; tap " + pLevel + "; tap Mission20; tap Play; tap Finish; wait 2; tap Next; tap Play; tap Pause; tap Home; tap Play");
		Assert.Contains("\"MISSION ACCOMPLISHED\"", s.Step("wait 2"));
		// Next after the twentieth mission shows mission info for a first mission. From level 1
		// that is level 2's New Ground; from level 3, which has no level after it, it is Final
		// Yard, level 3's own first mission.
		Assert.Contains("\"" + pNext + "\"", s.Step("tap Next"));
		Assert.Contains("screen GameArea", s.Step("tap Play", 3));
		// UnlockedLevel goes from 0 to 1 after level 1, stays 1 when it was already 1, and stays 2
		// after level 3. The finished count stays at 19 in every row.
		Assert.Equal(piUnlocked, s.Saved("UnlockedLevel"));
		Assert.Equal(19, s.Saved(pFinished.Split('=')[0]));
		// The level selection reached after Home must not show the row's locked label.
		Assert.DoesNotContain(pNoLonger, s.Step("tap Play", 4));
	}

	[Fact]
	public void GameOverAccomplishedSavesProgressAndOffersNextShareLeaderboardHomeAndRating()
	{
		// The first game over must show score 3, the success sound and the rating dialog, and RATE
		// opens the store page.
		var s = new Session(Skip, Drag, "GameScore=3", "RateWaitCount=2");
		s.Run("wait 5; tap Play; tap Level 1; tap Mission1; tap Play; tap Finish; wait 2; answer RATE; tap Share; tap Leaderboard; tap Next; tap Play; tap Finish; wait 2; tap Home; tap LeaderBoard");
		var tOver = s.Step("wait 2", 1);
		Assert.Contains("screen GameOverUI: [Next] [Home] [Share] [Leaderboard] \"MISSION ACCOMPLISHED\" \"SCORE: 3\"", tOver);
		Assert.Contains("log: Sound: MissionSuccess", tOver);
		Assert.Contains("would you mind taking a moment to rate it? It won't take more than a minute. Thanks for your support! [RATE] [LATER]", tOver);
		Assert.Contains("log: OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.Sniper", s.Step("answer RATE"));
		Assert.Contains("log: Android: currentActivity.startActivity(createChooser)", s.Step("tap Share"));
		Assert.Contains("log: Leaderboard:", s.Step("tap Leaderboard"));
		// Next on the game over screen opens mission info for Mission2. That mission's game over
		// shows no rating dialog, because RateGameCompleted is then saved as 1.
		Assert.Contains("screen MissionInfo: [Play] \"Kill 2 prisoners with 6 bullets.\" \"Warm Up\"", s.Step("tap Next"));
		Assert.DoesNotContain("dialog:", s.Step("wait 2", 2));
		Assert.Contains("screen MainMenu", s.Step("tap Home"));
		// The main menu leaderboard then logs the board id with score 3.
		Assert.Contains("log: Leaderboard: LEADERBOARD_ID_PLACEHOLDER 3", s.Step("tap LeaderBoard"));
		// Two missions finished raise level one's count to 2, and GameScore stays 3.
		Assert.Equal(2, s.Saved("LevelOneFinishedMission"));
		Assert.Equal(3, s.Saved("GameScore"));
		Assert.Equal(1, s.Saved("RateGameCompleted"));
	}

	[Fact]
	public void InterstitialShowsOnTheEleventhGameOverExit()
	{
		// With RateGameCompleted seeded, no rating dialog comes up during the rounds.
		var s = new Session(Skip, Drag, "RateGameCompleted=1");
		// One round finishes the mission, waits for game over, taps Next and plays the next
		// mission; eleven rounds are chained.
		string tRound = "; tap Finish; wait 2; tap Next; tap Play";
		s.Run("wait 5; tap Play; tap Level 1; tap Mission1; tap Play" + string.Concat(System.Linq.Enumerable.Repeat(tRound, 11)));
		// None of the first ten Next taps shows an ad; the eleventh shows one with the second ad
		// unit.
		for (int i = 1; i <= 10; i++)
			Assert.DoesNotContain("log: Ad: interstitial shown", s.Step("tap Next", i));
		Assert.Contains("log: Ad: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID_2)", s.Step("tap Next", 11));
		// Each round finished the furthest open mission, so the count ends at 11.
		Assert.Equal(11, s.Saved("LevelOneFinishedMission"));
	}
}
