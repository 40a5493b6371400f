/*
 * Tests gameplay by starting a Session with saved "Key=Value" settings and running one
 * semicolon-separated script through the player with seed 1. Afterwards each assertion uses Step
 * to pick one command's printed block, which may be the nth or the last match, and checks screens,
 * HUD counters, aim and scope coordinates, logs or saved values in it. Count, RunnerX and
 * Prisoners pull numbers and lines out of those blocks. Because a script runs once before any
 * assertion, later Step calls can look back at any earlier command.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Play: calibration and countdown, aiming, shots, prisoners, weights, pause and running out of
/// bullets. Prisoners repeat for seed 1, so the shots timed below meet them where they say.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// Saved settings handed to Session. The zoom test's comment confirms that Drag puts aiming in
	/// drag mode, where tilt is ignored.
	/// </summary>
	const string Skip = "Tutorial=1", Drag = "DragInput=1";
	/// <summary>
	/// Run turns each "; " into a newline, so scripts are built by appending "; command" to this
	/// string. The mission's own Play is the second "tap Play", which is why some tests call
	/// Step("tap Play", 2).
	/// </summary>
	const string Mission1 = "wait 5; tap Play; tap Level 1; tap Mission1; tap Play";
	/// <summary>
	/// SevenShots begins with "; ", so it appends straight onto Mission1. Six shots empty the
	/// 6-bullet magazine and the seventh opens OutofBullets.
	/// </summary>
	static readonly string Fire = "tap BulletTrigger", SevenShots = string.Concat(Enumerable.Repeat("; tap BulletTrigger", 7));

	/// <summary>
	/// Regex.Escape makes pWhat match literally, and matches are counted without overlap.
	/// </summary>
	static int Count(string pText, string pWhat) { return Regex.Matches(pText, Regex.Escape(pWhat)).Count; }

	/// <summary>
	/// Returns the x of the first "Running Thief (" in the block. The number must have exactly two
	/// decimals, and InvariantCulture keeps '.' as the separator whatever the machine's locale. For
	/// "Running Thief (-1.25, 0.00)" it returns -1.25. If no runner is printed, the group is empty
	/// and float.Parse throws.
	/// </summary>
	static float RunnerX(string pStep)
	{
		return float.Parse(Regex.Match(pStep, @"Running Thief \((-?\d+\.\d\d)").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Returns the rest of the "prisoners:" line, since '.' stops at a newline, or "" if there is
	/// no such line.
	/// </summary>
	static string Prisoners(string pStep) { return Regex.Match(pStep, "prisoners: .*").Value; }

	[Fact]
	public void CalibrationThenCountdownThenTiltAndJoystickAim()
	{
		var s = new Session(Skip);
		s.Run(Mission1 + "; tilt 0.5 0; wait 0.5; tap Calibarate; tilt 0.8 0.2; tilt 0.5 0; touch 100 360; move 400 360; release; touch 700 360; move 1060 360; release");
		// The second "tap Play" is the mission's Play, which leads to calibration rather than
		// straight into the game.
		Assert.Contains("screen Calibarate: [Calibarate] [Skip]", s.Step("tap Play", 2));
		Assert.Contains("aim (0.00, 0.00)", s.Step("wait 0.5"));
		Assert.Contains("screen GameArea: [Pause] [Finish] [BulletTrigger] [ZoomIn] \"6/6\"", s.Step("tap Calibarate"));
		// Tilt away from the calibrated rest moves the aim; back at rest it stays.
		Assert.Contains("aim (0.90, 0.60)  scope (0.45, 0.30)", s.Step("tilt 0.8 0.2"));
		// Returning the tilt to 0.5 0 is the calibrated rest, so the aim stays at (0.90, 0.60).
		Assert.Contains("aim (0.90, 0.60)", s.Step("tilt 0.5 0"));
		// The joystick takes the right half only.
		Assert.Contains("aim (0.90, 0.60)", s.Step("release", 1));
		// The second release ends the 700 to 1060 drag. Those 360 pixels add 4.00 to aim x (0.90
		// to 4.90), and the scope stays at half the aim.
		Assert.Contains("aim (4.90, 0.60)  scope (2.45, 0.30)", s.Step("release", 2));
		// A drag lifted on the left half still releases the stick: the next touch only places it.
		var d = new Session(Skip, Drag);
		d.Run(Mission1 + "; wait 2; touch 1000 360; move 300 360; release; touch 1200 360");
		Assert.Contains("aim (0.00, 0.00)", d.Step("touch 1200 360"));
	}

	[Fact]
	public void CountdownRunsThreeTwoOneGoThenPlayResumes()
	{
		var s = new Session(Skip, Drag);
		s.Run(Mission1 + "; wait 2; tap Pause; wait 1; tap Resume; wait 1");
		// Prisoner positions are the same at the pause and after a second spent paused.
		Assert.Equal(Prisoners(s.Step("tap Pause")), Prisoners(s.Step("wait 1", 1)));
		var tResume = s.Step("tap Resume");
		// One click for Resume, then one for each of 3, 2, 1 and GO.
		Assert.Equal(5, Count(tResume, "log: Sound: Click"));
		Assert.Equal(1, Count(tResume, "screen GameArea"));
		Assert.Contains("passed: Three, Two, One, Go", tResume);
		Assert.DoesNotContain("PausePopUp", tResume);
		// In the second "wait 1", after the countdown, the runner covers more than 1.5 units.
		Assert.True(RunnerX(s.Step("wait 1", 2)) > RunnerX(tResume) + 1.5f);
	}

	[Fact]
	public void ZoomFireStatusAndAnEscapeFailsTheMission()
	{
		var s = new Session(Skip, Drag);
		s.Run(Mission1 + "; tap ZoomIn; tap ZoomOut; tilt 0.6 0.3; wait 2; tap BulletTrigger; wait 8");
		// In drag mode the tilt leaves the aim alone.
		Assert.Contains("aim (0.00, 0.00)", s.Step("wait 2"));
		Assert.Contains("[BulletTrigger] [ZoomOut] \"6/6\"", s.Step("tap ZoomIn"));
		Assert.Contains("zoom x1.25", s.Step("tap ZoomIn"));
		Assert.Contains("[BulletTrigger] [ZoomIn] \"6/6\"", s.Step("tap ZoomOut"));
		Assert.Contains("zoom x1.00", s.Step("tap ZoomOut"));
		var tShot = s.Step(Fire);
		Assert.Contains("\"5/6\" \"Shoot : 0/2\"", tShot);
		Assert.Contains("log: Sound: Shoot", tShot);
		Assert.Contains("log: Vibrate", tShot);
		Assert.Contains("the view shook", tShot);
		// The last zoom-out came before the shot, so the shake belongs to the shot alone.
		Assert.DoesNotContain("the view shook", s.Step("tap ZoomOut"));
		var tEnd = s.Step("wait 8");
		// No kill within 8 seconds after the shot ends the mission as failed.
		Assert.Contains("screen GameOverUI: [Retry] [Home] [Share] [Leaderboard] \"MISSION FAILED\" \"SCORE: 0\"", tEnd);
		Assert.Contains("log: Sound: Police Siren", tEnd);
	}

	[Theory]
	[InlineData("Level 1", "UnlockedLevel=0", "wait 7", 1, 1)]
	[InlineData("Level 2", "UnlockedLevel=1", "wait 5.8", 0, 3)]
	public void PrisonersSpawnWithinTheMissionQuotas(string pLevel, string pUnlocked, string pWait, int piRunning, int piSliding)
	{
		var s = new Session(Skip, Drag, pUnlocked);
		s.Run("wait 5; tap Play; tap " + pLevel + "; tap Mission1; tap Play; " + pWait);
		// pWait is both the final command and the Step key, so the prisoners line counted is the
		// one from the end of the wait.
		var tSeen = Prisoners(s.Step(pWait));
		Assert.Equal(piRunning, Count(tSeen, "Running Thief"));
		Assert.Equal(piSliding, Count(tSeen, "Sliding Thief"));
	}

	[Fact]
	public void VideoGivesFiveBulletsOnceThenOutOfBulletsEndsTheGame()
	{
		var s = new Session(Skip, Drag);
		s.Run(Mission1 + SevenShots + "; tap WatchVideo; wait 1" + string.Concat(Enumerable.Repeat("; tap BulletTrigger", 6)));
		// Step counts every BulletTrigger tap in the output, so the 12th and 13th below are the
		// 5th and 6th after the video.
		Assert.Contains("\"0/6\"", s.Step(Fire, 6));
		Assert.Contains("screen OutofBullets: [WatchVideo] [Cancel] \"Out of bullets! Watch a video for five more?\"", s.Step(Fire, 7));
		var tVideo = s.Step("tap WatchVideo");
		Assert.Contains("log: Ad: rewarded video shown", tVideo);
		Assert.Contains("Reloading", tVideo);
		Assert.Equal(1, Count(tVideo, "screen GameArea"));
		Assert.DoesNotContain("OutofBullets", tVideo);
		Assert.Contains("\"5/5\"", s.Step("wait 1"));
		Assert.Contains("\"0/5\"", s.Step(Fire, 12));
		var tLast = s.Step(Fire, 13);
		Assert.Contains("\"MISSION FAILED\"", tLast);
		// Running dry a second time fails straight away instead of offering the video again.
		Assert.DoesNotContain("OutofBullets", tLast);
	}

	[Fact]
	public void CancellingTheVideoFailsAndRetryReplaysTheSameMission()
	{
		var s = new Session(Skip, Drag);
		s.Run(Mission1 + SevenShots + "; tap Cancel; tap Retry");
		Assert.Contains("screen GameOverUI: [Retry] [Home] [Share] [Leaderboard] \"MISSION FAILED\" \"SCORE: 0\"", s.Step("tap Cancel"));
		Assert.Contains("log: Sound: MissionFailed", s.Step("tap Cancel"));
		Assert.Contains("screen MissionInfo: [Play] \"Kill 2 prisoners with 6 bullets.\" \"First Shot\"", s.Step("tap Retry"));
		// Saved returns -1 for a missing key, so 0 means the player stored the key as 0.
		Assert.Equal(0, s.Saved("LevelOneFinishedMission"));
	}

	[Fact]
	public void PauseResumesThroughCalibrationRetriesOrGoesHomeReportingTheScore()
	{
		var s = new Session(Skip, "GameScore=7");
		s.Run(Mission1 + "; tap Skip; tap Pause; tap Resume; tap Skip; wait 3.8; tap BulletTrigger; wait 0.5; back; tap Retry; tap Play; tap Pause; tap Home; tap LeaderBoard");
		Assert.Contains("screen PausePopUp: [Resume] [Retry] [Home] \"PAUSED\"", s.Step("tap Pause", 1));
		Assert.Contains("screen Calibarate", s.Step("tap Resume"));
		// The first Skip is at the mission's calibration; the second follows Resume, which sent
		// play back through calibration.
		Assert.Contains("screen GameArea", s.Step("tap Skip", 2));
		Assert.Contains("screen PausePopUp", s.Step("back"));
		Assert.Contains("screen MissionInfo: [Play] \"Kill 2 prisoners with 6 bullets.\" \"First Shot\"", s.Step("tap Retry"));
		// The kill before the pause is not carried into the retried attempt.
		Assert.Contains("\"Shoot : 1/2\"", s.Step("wait 0.5"));
		// The third "tap Play" follows Retry and shows the counter back at 0/2.
		Assert.Contains("screen GameArea: [Pause] [Finish] [BulletTrigger] [ZoomIn] \"6/6\" \"Shoot : 0/2\"", s.Step("tap Play", 3));
		Assert.Contains("screen MainMenu", s.Step("tap Home"));
		// The leaderboard reports the saved GameScore of 7, since no mission was accomplished.
		Assert.Contains("log: Leaderboard: LEADERBOARD_ID 7", s.Step("tap LeaderBoard"));
	}

	[Fact]
	public void MenuRunnersAndTheLevelsScopeAndWeights()
	{
		var s = new Session(Skip, Drag);
		s.Run("wait 5; wait 1; wait 2.5; tap Play; tap Level 1; tap Mission1; tap Play; wait 2; touch 700 360; move 786 700; release; tap BulletTrigger; wait 0.5; wait 1.5");
		// The first menu runner stops dead at the dummy, which goes; the next ones run on.
		Assert.Contains("ThiefDead(Clone) (-0.48, -3.00)", s.Step("wait 1", 1));
		Assert.Contains("log: Log: Yeah", s.Step("wait 1", 1));
		Assert.Matches(@"ThiefRun2\(Clone\) \([0-9]", s.Step("wait 2.5"));
		// The building fits the screen's width and the parts beside it follow.
		Assert.Contains("widths: Building 3.56, Rope 1.78, BuildingSide 1.78, BulletProof 3.56", s.Step("tap Play", 2));
		// The aim reaches the hook above a weight, clear of the weight itself; shot, the weight drops and blasts on the path.
		Assert.Contains("aim (0.96, 2.50)  scope (0.48, 1.25)", s.Step("release"));
		Assert.Contains("(1.00, 1.39) falling", s.Step(Fire));
		// Half a second after the shot, the weight at x 1.00 is gone from the weights line.
		Assert.DoesNotContain("(1.00,", Regex.Match(s.Step("wait 0.5"), "weights: .*").Value);
		Assert.Contains("effects: BombBlast(Clone)", s.Step("wait 0.5"));
		// By now a weight is back at (1.00, 1.80), in a row spaced 4.50 apart.
		Assert.Contains("weights: (5.50, 1.80), (1.00, 1.80), (-3.50, 1.80), (-8.00, 1.80), (-12.50, 1.80), (-17.00, 1.80)", s.Step("wait 1.5"));
		Assert.DoesNotContain("effects:", s.Step("wait 1.5"));
	}

	/// <summary>Aim (4, 0.7) meets a runner's head, (4, -0.74) a leg, (4, 0) a body; runners and sliders both pass (4, 0).</summary>
	[Fact]
	public void HeadLegAndBodyShotsMeetEveryQuota()
	{
		var s = new Session(Skip, Drag, "LevelOneFinishedMission=5");
		// Each drag moves the aim by its pixel change divided by 90. Down 63 gives y 0.70 for the
		// head, up 130 gives -0.74 for the leg, and down 67 returns y to 0.00 for the body. Across
		// 360 puts x at 4.00.
		s.Run("wait 5; tap Play; tap Level 1; tap Mission6; tap Play; touch 700 360; move 1060 423; release; wait 4.8; tap BulletTrigger; "
			+ "touch 700 360; move 700 230; release; wait 0.72; tap BulletTrigger; wait 0.5; touch 700 360; move 700 427; release; wait 0.77; tap BulletTrigger; "
			+ "wait 0.5; wait 0.84; tap BulletTrigger; wait 3");
		Assert.Contains("\"Shoot : 0/4\" \"HeadShot : 0/1\" \"LegShot : 0/1\"", s.Step("tap Play", 2));
		Assert.Contains("labels: \"Head Shot\"", s.Step(Fire, 1));
		// The second "touch" comes right after the first shot, showing 9 of the mission's 10
		// bullets and the head shot counted.
		Assert.Contains("\"9/10\" \"Shoot : 1/4\" \"HeadShot : 1/1\" \"LegShot : 0/1\"", s.Step("touch", 2));
		Assert.Contains("\"Shoot : 2/4\" \"HeadShot : 1/1\" \"LegShot : 1/1\"", s.Step("wait 0.5", 1));
		Assert.Contains("\"Shoot : 3/4\" \"HeadShot : 1/1\" \"LegShot : 1/1\"", s.Step("wait 0.5", 2));
		Assert.Contains("screen GameOverUI: [Next] [Home] [Share] [Leaderboard] \"MISSION ACCOMPLISHED\" \"SCORE: 4\"", s.Step("wait 3"));
		// Accomplishing the mission raises the saved count from 5 to 6 and stores a score of 4.
		Assert.Equal(6, s.Saved("LevelOneFinishedMission"));
		Assert.Equal(4, s.Saved("GameScore"));
	}

	[Fact]
	public void BodyShotsReachingTheKillTargetWithoutAHeadShotFail()
	{
		var s = new Session(Skip, Drag, "LevelOneFinishedMission=5");
		s.Run("wait 5; tap Play; tap Level 1; tap Mission6; tap Play; touch 700 360; move 1060 360; release; wait 4.8; tap BulletTrigger; wait 0.5; "
			+ "wait 0.82; tap BulletTrigger; wait 0.5; wait 1.67; tap BulletTrigger; wait 0.5; wait 0.84; tap BulletTrigger; wait 3");
		for (int i = 1; i <= 3; i++)
			Assert.Contains($"\"Shoot : {i}/4\" \"HeadShot : 0/1\"", s.Step("wait 0.5", i));
		// The fourth body shot fills the Shoot quota, but the missed head-shot quota still fails
		// the mission.
		var tEnd = s.Step(Fire, 4);
		Assert.Contains("screen GameOverUI: [Retry] [Home] [Share] [Leaderboard] \"MISSION FAILED\" \"SCORE: 0\"", tEnd);
		Assert.Contains("log: Sound: Blood", tEnd);
		// Dead prisoners fall into the river.
		Assert.Contains("log: Sound: Splash", s.Output);
		// Failure leaves the finished-mission count at 5.
		Assert.Equal(5, s.Saved("LevelOneFinishedMission"));
		Assert.Equal(0, s.Saved("GameScore"));
	}

	[Fact]
	public void InLevelTwoARunnerShrugsOffABulletButNotAWeight()
	{
		var s = new Session(Skip, Drag, "UnlockedLevel=1", "LevelTwoFinishedMission=6");
		s.Run("wait 5; tap Play; tap Level 2; tap Mission7; tap Play; wait 3; tap BulletTrigger; touch 700 360; move 1172 700; release; wait 0.14; tap BulletTrigger; wait 0.1");
		// The first shot is aimed at (0, 0), where the runner's body is.
		Assert.InRange(RunnerX(s.Step("wait 3")), -0.35f, 0.3f);
		Assert.DoesNotContain(" dead", s.Step(Fire, 1));
		Assert.DoesNotContain("log: Sound: Blood", s.Step(Fire, 1));
		// After the first shot, one of 12 bullets is spent and no kill is counted.
		Assert.Contains("\"11/12\" \"Shoot : 0/5\"", s.Step("release"));
		Assert.Contains("(5.50, 1.39) falling", s.Step(Fire, 2));
		var tCrushed = s.Step("wait 0.1");
		// 0.1 seconds after the weight is shot down, the runner is printed as dead and counted as
		// a kill.
		Assert.Matches(@"Running Thief \([^)]*\) dead", tCrushed);
		Assert.Contains("\"Shoot : 1/5\"", tCrushed);
	}
}
