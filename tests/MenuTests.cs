/*
 * Drives the game through scripted sessions of taps, waits, back presses and dialog answers, then
 * checks the text each step printed and the values left saved. Each test builds a Session,
 * optionally seeded with key=value saved data, and runs one semicolon-separated script. It then
 * reads single steps back by their command text, adding an occurrence number where a command
 * repeats. Almost every script opens with wait 5, the time the boot takes to reach the main menu.
 * Some tests call Run again after quit to show that settings outlast a restart.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The screens around play: boot, menus, settings, credits, store and saved data.</summary>
public class MenuTests
{
	[Fact]
	public void LoadingScreenGivesWayToTitleThenMainMenu()
	{
		var s = new Session();
		s.Run("wait 3; wait 2");
		// Output echoes each command as "> command", so splitting at the first "> wait 3" keeps
		// only what boot printed before any wait. The loading screen, banner ad, loading sound and
		// analytics event must all appear there.
		var tBoot = s.Output.Split("> wait 3")[0];
		Assert.Contains("screen LoadingScreen", tBoot);
		Assert.Contains("log: Ad: banner shown", tBoot);
		Assert.Contains("log: Sound: LoadingScreen", tBoot);
		Assert.Contains("log: Analytics: LoadedGame", tBoot);
		// Three seconds bring the title page and two more the main menu with its four buttons,
		// which is why the other scripts start with wait 5.
		Assert.Contains("screen TitlePage", s.Step("wait 3"));
		Assert.Contains("screen MainMenu: [Play] [Info] [LeaderBoard] [Settings]", s.Step("wait 2"));
	}

	[Fact]
	public void MainMenuButtonsAndQuitDialog()
	{
		var s = new Session();
		// The back key raises the quit dialog; NO closes it, so a second back can raise it again
		// and be answered YES.
		s.Run("wait 5; tap LeaderBoard; tap Settings; tap Cancel; tap Info; tap Back; back; answer NO; wait 1; back; answer YES; wait 1");
		Assert.Contains("log: Leaderboard: no scores", s.Step("tap LeaderBoard"));
		Assert.Contains("screen SettingScreen", s.Step("tap Settings"));
		Assert.DoesNotContain("SettingScreen", s.Step("tap Cancel"));
		Assert.Contains("screen CreditScreen", s.Step("tap Info"));
		// back and wait 1 each occur twice in the script, so counts 1 and 2 tell apart the first
		// back (dialog shown), the wait after NO (main menu, no dialog) and the wait after YES.
		Assert.Contains("dialog: Quit Application - Are you sure you want to quit ? [YES] [NO]", s.Step("back", 1));
		Assert.Contains("screen MainMenu", s.Step("wait 1", 1));
		Assert.DoesNotContain("dialog:", s.Step("wait 1", 1));
		Assert.Contains("log: Application: quit", s.Step("answer YES"));
		// Once YES has logged the quit, the last wait prints nothing at all.
		Assert.Equal("", s.Step("wait 1", 2));
	}

	[Fact]
	public void LevelSelectionButtonsAndProgressBars()
	{
		// Level one saved at 5 finished missions and level two at 19 show as 26% and 100%. Both
		// fit a count out of 19: 5/19 is about 26.3%, 19/19 is 100%. Level three, with nothing
		// saved, shows 0%.
		var s = new Session("LevelOneFinishedMission=5", "LevelTwoFinishedMission=19");
		s.Run("wait 5; tap Play; tap LeaderBoard; tap Settings; tap Cancel; tap Info; tap Back; tap Play; back");
		// tap Play occurs twice. The first opens level selection; the second, after the credits,
		// opens it again so the back key can be tried there.
		Assert.Contains("screen LevelSelection: [Level 1] [Level 2 {Locked}] [Level 3 {Locked}] [Info] [LeaderBoard] [Settings] [Reset] Fill1 26% Fill2 100% Fill3 0%", s.Step("tap Play", 1));
		Assert.Contains("log: Leaderboard: no scores", s.Step("tap LeaderBoard"));
		Assert.Contains("screen SettingScreen", s.Step("tap Settings"));
		Assert.Contains("screen CreditScreen", s.Step("tap Info"));
		// Info reached from level selection replaces it, and Back from the credits goes to the
		// main menu rather than the level list.
		Assert.DoesNotContain("LevelSelection", s.Step("tap Info"));
		Assert.Contains("screen MainMenu", s.Step("back"));
		// The back key on level selection also leads to the main menu.
		Assert.DoesNotContain("LevelSelection", s.Step("back"));
	}

	[Theory]
	[InlineData(0, "Level 2")]
	[InlineData(1, "Level 3")]
	public void LockedLevelShowsLockedPopup(int piUnlocked, string pLevel)
	{
		// UnlockedLevel counts from zero. With 0 only Level 1 is open, so Level 2 is locked; with
		// 1, Level 2 opens too and Level 3 is the locked one.
		var s = new Session("UnlockedLevel=" + piUnlocked);
		s.Run("wait 5; tap Play; tap " + pLevel + "; tap OK");
		Assert.Contains("screen LockedPopUp: [OK] \"This level is locked.\"", s.Step("tap " + pLevel));
		// A locked level shows the popup instead of its mission list, and OK returns to level
		// selection.
		Assert.DoesNotContain("MissionSelectionScreen", s.Step("tap " + pLevel));
		Assert.DoesNotContain("LockedPopUp", s.Step("tap OK"));
		Assert.Contains("screen LevelSelection", s.Step("tap OK"));
	}

	[Theory]
	[InlineData("Reset", 0, "Fill1 0%")]
	[InlineData("Cancel", 5, "Fill1 26%")]
	public void ResetPopupClearsProgressOnlyOnReset(string pButton, int piLeft, string pBar)
	{
		// Level one has 5 finished missions, level two 3, and Level 2 is unlocked; only the
		// popup's Reset may clear the counts.
		var s = new Session("LevelOneFinishedMission=5", "LevelTwoFinishedMission=3", "UnlockedLevel=1");
		s.Run("wait 5; tap Play; tap Reset; tap " + pButton + "; tap Level 1");
		// When pButton is Reset the script taps Reset twice, so the popup's own button is the
		// second tap of that name and takes count 2. Cancel occurs once.
		Assert.Contains("screen ResetPopUp: [Reset] [Cancel] \"Reset all progress?\"", s.Step("tap Reset", 1));
		Assert.Contains(pBar, s.Step("tap " + pButton, pButton == "Reset" ? 2 : 1));
		Assert.DoesNotContain("ResetPopUp", s.Step("tap " + pButton, pButton == "Reset" ? 2 : 1));
		// Reset zeroes both levels' finished counts but leaves UnlockedLevel at 1; Cancel keeps 5
		// and 3.
		Assert.Equal(piLeft, s.Saved("LevelOneFinishedMission"));
		Assert.Equal(piLeft == 0 ? 0 : 3, s.Saved("LevelTwoFinishedMission"));
		Assert.Equal(1, s.Saved("UnlockedLevel"));
		// The missions in memory are reset too: only the first stays open.
		Assert.Equal(piLeft == 0, s.Step("tap Level 1").Contains("[Mission2 \"2 : Warm Up\" \"2\" \"0\" \"0\" \"6\" [LockedButton]]"));
	}

	[Fact]
	public void SettingsToggleSoundVibrationHandAndVolume()
	{
		// The saved Tutorial and DragInput values let the later Play on mission info open the game
		// area directly.
		var s = new Session("Tutorial=1", "DragInput=1");
		s.Run("wait 5; tap Settings; tap SFXtoggle; tap MusicToggle; tap VibratorToggle; tap Left; slider 0.4; tap Cancel; tap Play; tap Settings; tap SFXtoggle; tap Cancel; quit");
		// Every toggle starts On and the volume at 1.00, with drag chosen and the left hand off.
		// Tapping SFXtoggle turns sound Off, which is why the following MusicToggle tap plays no
		// click.
		Assert.Contains("[SFXtoggle {On}] [MusicToggle {On}] [VibratorToggle {On}] [Drag {On}] [Gyro {Off}] [Left {Off}] Volume 1.00", s.Step("tap Settings", 1));
		Assert.Contains("[SFXtoggle {Off}]", s.Step("tap SFXtoggle", 1));
		Assert.DoesNotContain("log: Sound: Click", s.Step("tap MusicToggle"));
		// The slider sets the volume to 0.40, and Left still shows On from the tap before it.
		Assert.Contains("[Left {On}] Volume 0.40", s.Step("slider"));
		Assert.DoesNotContain("SettingScreen", s.Step("tap Cancel"));
		// With music switched off, entering level selection logs no music.
		Assert.DoesNotContain("log: Music:", s.Step("tap Play"));
		// Reopened, each toggle shows its setting.
		Assert.Contains("[SFXtoggle {Off}] [MusicToggle {Off}] [VibratorToggle {Off}] [Drag {On}] [Gyro {Off}] [Left {On}] Volume 0.40", s.Step("tap Settings", 2));
		// The second SFXtoggle tap turns sound back on, yet it plays no click because sound was
		// off when it was tapped; the Cancel after it does click.
		Assert.DoesNotContain("log: Sound: Click", s.Step("tap SFXtoggle", 2));
		Assert.Contains("log: Sound: Click", s.Step("tap Cancel", 2));
		// Vibrator reads 1 after vibration was switched off, and IsLeftHander reads 1 after Left
		// was switched on.
		Assert.Equal(1, s.Saved("Vibrator"));
		Assert.Equal(1, s.Saved("IsLeftHander"));

		// Left hand and vibration are kept after a restart: the HUD is mirrored and a shot does not vibrate.
		s.Run("wait 5; tap Play; tap Level 1; tap Mission1; tap Play; tap BulletTrigger");
		// The second Play of the new run, on mission info, opens the game area directly because
		// the tutorial is already marked as seen.
		Assert.Contains("screen GameArea: [Pause] [Finish] (mirrored) [BulletTrigger]", s.Step("tap Play", 2));
		Assert.Contains("log: Sound: Shoot", s.Step("tap BulletTrigger"));
		Assert.DoesNotContain("log: Vibrate", s.Step("tap BulletTrigger"));
	}

	[Fact]
	public void DragAndGyroTogglesFlipTogetherWithDragInput()
	{
		// A fresh session has gyro chosen, so the first Gyro tap flips both toggles to drag and
		// saves DragInput 1. After the restart, the Drag tap flips them back and saves 0.
		var s = new Session();
		s.Run("wait 5; tap Settings; tap Gyro; quit");
		Assert.Contains("[Drag {On}] [Gyro {Off}]", s.Step("tap Gyro"));
		Assert.Equal(1, s.Saved("DragInput"));
		s.Run("wait 5; tap Settings; tap Drag; quit");
		Assert.Contains("[Drag {Off}] [Gyro {On}]", s.Step("tap Drag"));
		Assert.Equal(0, s.Saved("DragInput"));
	}

	[Fact]
	public void CreditsScrollByThemselvesAndAnyButtonReturns()
	{
		var s = new Session();
		s.Run("wait 5; tap Info; wait 2; tap Back; tap Info; back");
		// Reads the credits' scroll position from text such as "Scroll 0.87". The regex takes one
		// digit before the point, and InvariantCulture parses the point the same way in any
		// locale. If a step lacks the pattern, the group is empty, so float.Parse throws and the
		// test fails.
		float Scroll(string pStep) => float.Parse(Regex.Match(pStep, @"Scroll (\d\.\d\d)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		Assert.Contains("\"CREDITS - Game design", s.Step("tap Info", 1));
		// After two seconds the position must sit more than 0.05 below where the credits opened,
		// so the credits scroll with no input.
		Assert.True(Scroll(s.Step("wait 2")) < Scroll(s.Step("tap Info", 1)) - 0.05f);
		// Both the on-screen Back and the back key leave the credits for the main menu.
		Assert.Contains("screen MainMenu", s.Step("tap Back"));
		Assert.DoesNotContain("CreditScreen", s.Step("tap Back"));
		Assert.Contains("screen MainMenu", s.Step("back"));
		Assert.DoesNotContain("CreditScreen", s.Step("back"));
	}

	[Fact]
	public void StoreStepsThroughThreeGunsAndGoesBackToLevels()
	{
		var s = new Session();
		// Previous on the first gun keeps it (50%, 50%). Next gives Gun2 (80%, 70%) and a second
		// Next the third gun (100%, 100%). The third Next stays on that gun, so it still reads
		// 100%, and Previous then returns to Gun2.
		s.Run("wait 5; open Store; tap Previous; tap Next; tap Next; tap Next; tap Previous; tap Back");
		Assert.Contains("\"ACCURACY : 50%\" \"POWER : 50%\" \"COST : $XXX\"", s.Step("tap Previous", 1));
		Assert.Contains("{Gun2} \"ACCURACY : 80%\" \"POWER : 70%\"", s.Step("tap Next", 1));
		Assert.Contains("\"ACCURACY : 100%\" \"POWER : 100%\"", s.Step("tap Next", 3));
		Assert.Contains("\"ACCURACY : 80%\" \"POWER : 70%\"", s.Step("tap Previous", 2));
		// Back from the store lands on level selection.
		Assert.Contains("screen LevelSelection", s.Step("tap Back"));
		Assert.DoesNotContain("Store", s.Step("tap Back"));
	}

	[Fact]
	public void NoticeResultAndMissionPagesAsWritten()
	{
		var s = new Session("LevelOneFinishedMission=3", "LevelTwoFinishedMission=5", "CurrentMission=42");
		s.Run("wait 5; open MissionResult; wait 1.5; tap Play; tap Level 1; open LevelPage; open MissionPageLeveltwo; open MissionPageLevelthree; tap Mission3; open InfoScreen");
		// The failure notice leaves the screen within the 1.5-second wait.
		Assert.Contains("screen MissionResult: \"Mission Failed\"", s.Step("open MissionResult"));
		Assert.DoesNotContain("MissionResult", s.Step("wait 1.5"));
		// The pages are checked as they render. Level one's page, with 3 finished, ends at
		// Mission3 with Mission4 off. Level two's, with 5 finished, opens through Mission6. Level
		// three's, with nothing saved, ends at Mission3.
		Assert.Contains("[Mission3] [Mission4 (off)]", s.Step("open LevelPage"));
		Assert.Contains("MissionPageLeveltwo: [Reset] [Mission1] [Mission2] [Mission3] [Mission4] [Mission5] [Mission6] [Mission7 (off)]", s.Step("open MissionPageLeveltwo"));
		Assert.Contains("MissionPageLevelthree: [Reset] [Mission1] [Mission2] [Mission3] [Mission4 (off)]", s.Step("open MissionPageLevelthree"));
		// Mission3 on the level three page opens mission info with its goal and title, and that
		// screen replaces the page.
		Assert.Contains("screen MissionInfo: [Play] \"Kill 3 prisoners with 8 bullets.\" \"Steady Hand\"", s.Step("tap Mission3"));
		Assert.DoesNotContain("MissionPageLevelthree", s.Step("tap Mission3"));
		Assert.Contains("screen InfoScreen: \"Only five Bullets Left\"", s.Step("open InfoScreen"));
		// More finished missions than buttons open all twenty.
		var b = new Session("LevelTwoFinishedMission=25");
		b.Run("wait 5; open MissionPageLeveltwo");
		// The newline straight after Mission20 shows that no Mission21 follows and that Mission20
		// has no (off) tag. Removing \r lets the check hold for either line ending.
		Assert.Contains("[Mission19] [Mission20]\n", b.Step("open MissionPageLeveltwo").Replace("\r", ""));
	}

	[Fact]
	public void FullAdsButtonShowsAnInterstitial()
	{
		var s = new Session();
		s.Run("wait 5; tap FullAds; tap FullAds");
		// Each tap shows an interstitial, the second as well as the first, both with the first ad
		// unit.
		Assert.Contains("log: Ad: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID_1)", s.Step("tap FullAds", 1));
		Assert.Contains("log: Ad: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID_1)", s.Step("tap FullAds", 2));
	}

	[Fact]
	public void ClearPlayerPrefsWipesSavedData()
	{
		var s = new Session("LevelOneFinishedMission=5", "UnlockedLevel=2", "Tutorial=1");
		s.Run("wait 5; clear");
		// After clear, every seeded key reads -1 through Saved.
		Assert.Equal(-1, s.Saved("LevelOneFinishedMission"));
		Assert.Equal(-1, s.Saved("UnlockedLevel"));
		Assert.Equal(-1, s.Saved("Tutorial"));
	}
}
