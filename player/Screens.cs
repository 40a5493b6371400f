/*
 * Builds every screen prefab the canvas can open, each under the given inactive holder, and
 * returns them in list order for the canvas's _ScreenPrefabs. Screen<T> gives each one the same
 * shape: a root with the screen script, and a Panel child with an entry animation and one button
 * per listed name. It then runs the screen's own setup on the panel and calls Fill last, which
 * links the script's remaining public fields to those parts by name or creates them. The helpers
 * below are the setups that need more than a line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Builder;

/// <summary>
/// The screen prefabs UICanvasHandler loads by name: a root with the screen's script, a panel that
/// plays the entry animation, and the buttons and texts the script reads.
/// </summary>
static class Screens
{
	public static GameObject[] Build(Transform pHolder)
	{
		// The root names are what LoadScreen and the open command take, and Boot picks
		// LoadingScreen out by this name. MainMenu's extra Canvas goes on the root beside its
		// script.
		var tScreens = new List<GameObject>
		{
			Screen<LoadingScreen>(pHolder, "LoadingScreen", new string[0], (p, s) => Text("Title", p, "Loading...")),
			Screen<TitlePage>(pHolder, "TitlePage", new string[0], (p, s) => Text("Title", p, "Sniper")),
			Screen<MainMenu>(pHolder, "MainMenu", new[] { "Play", "Info", "LeaderBoard", "Settings" }, (p, s) => s.gameObject.AddComponent<Canvas>()),
			Screen<LevelSelection>(pHolder, "LevelSelection", new[] { "Level 1", "Level 2", "Level 3", "Info", "LeaderBoard", "Settings", "Reset" }, LevelSelection),
			Screen<MissionSelectionPage>(pHolder, "MissionSelectionScreen", new[] { "Back", "Reset" }, MissionSelection),
			Screen<MissionInfo>(pHolder, "MissionInfo", new[] { "Play" }, null),
			Screen<MissionPopup>(pHolder, "TutorialPage", new[] { "Play" }, (p, s) =>
			{
				Text("Tutorial", p, "Aim with the joystick on the right or by tilting, then fire.");
				// Drag's states begin Off, and Gyro's begin On.
				s._Drag = Toggle("Drag", p, "Off", "On");
				s._Gyro = Toggle("Gyro", p, "On", "Off");
			}),
			Screen<CalibarateScreen>(pHolder, "Calibarate", new[] { "Calibarate", "Skip" }, (p, s) => Text("Hint", p, "Hold the device as you will play, then tap Calibarate.")),
			CountDown(pHolder, "Three", 3, "3"), CountDown(pHolder, "Two", 2, "2"), CountDown(pHolder, "One", 1, "1"), CountDown(pHolder, "Go", 4, "GO"),
			Screen<GameArea>(pHolder, "GameArea", new[] { "Pause", "Finish" }, GameArea),
			Screen<PauseScreen>(pHolder, "PausePopUp", new[] { "Resume", "Retry", "Home" }, (p, s) => Text("Title", p, "PAUSED")),
			Screen<BulletFinishedPopUp>(pHolder, "OutofBullets", new[] { "WatchVideo", "Cancel" }, (p, s) => Text("Title", p, "Out of bullets! Watch a video for five more?")),
			Screen<GameOver>(pHolder, "GameOverUI", new[] { "Next", "Retry", "Home", "Share", "Leaderboard" }, null),
			Screen<SettingScreen>(pHolder, "SettingScreen", new[] { "Cancel" }, Settings),
			Screen<CreditScreen>(pHolder, "CreditScreen", new[] { "Back" }, (p, s) =>
			{
				s._Content = Text("Content", p, "CREDITS - Game design, code, art and sound by the studio. Thanks for playing!");
				s._ScorllRect = UI("Scroll", p).AddComponent<ScrollRect>();
				s._AutoSpeed = 80f;
			}),
			Screen<ResetPopUp>(pHolder, "ResetPopUp", new[] { "Reset", "Cancel" }, (p, s) => Text("Title", p, "Reset all progress?")),
			Screen<LockedPopUp>(pHolder, "LockedPopUp", new[] { "OK" }, (p, s) => s._LockedInfo = Text("LockedInfo", p, "This level is locked.")),
			Screen<LockedPopUp>(pHolder, "MissionLockedInfo", new[] { "OK" }, (p, s) => { s._LockedInfo = Text("LockedInfo", p, "This mission is locked."); s._isMission = true; }),
			Screen<Store>(pHolder, "Store", new[] { "Previous", "Next", "Back" }, (p, s) =>
			{
				s._Weapon = new[] { Sprite("Gun1"), Sprite("Gun2"), Sprite("Gun3") };
				s._CurWeapon = UI("CurWeapon", p, typeof(Image)).GetComponent<Image>();
				s._CurWeapon.sprite = s._Weapon[0];
			}),
			Screen<InfoScreen>(pHolder, "InfoScreen", new string[0], null),
			Screen<MissionResult>(pHolder, "MissionResult", new string[0], null),
			Screen<LevelPage>(pHolder, "LevelPage", new[] { "Back" }, (p, s) => s._MissionButton = MissionButtons(p)),
			Screen<MissionPageLeveltwo>(pHolder, "MissionPageLeveltwo", new[] { "Reset" }, (p, s) => s._MissionButton = MissionButtons(p)),
			Screen<MissionPageLevelthree>(pHolder, "MissionPageLevelthree", new[] { "Reset" }, (p, s) => s._MissionButton = MissionButtons(p)),
		};
		return tScreens.ToArray();
	}

	static GameObject Screen<T>(Transform pHolder, string pName, string[] pButtons, Action<Transform, T> pSetup) where T : GUIItemsManager
	{
		var tRoot = UI(pName, pHolder, typeof(T));
		var tPanel = UI("Panel", tRoot.transform, typeof(Image), typeof(GUIItem), typeof(MenuItemEntryAnim));
		var tEntry = tPanel.GetComponent<MenuItemEntryAnim>();
		// The panel starts at zero scale and grows in over 0.3 s.
		tEntry._StartState._Scale = Vector3.zero;
		tEntry._Duration = 0.3f;
		// Buttons come before the setup, so the setup can find them by name, as LevelSelection
		// does.
		foreach (var tButton in pButtons) Button(tButton, tPanel.transform);
		var tScript = tRoot.GetComponent<T>();
		pSetup?.Invoke(tPanel.transform, tScript);
		// Fill runs last, so it fills only the fields that the buttons and the setup left empty.
		Fill(tScript, tPanel.transform);
		return tRoot;
	}

	static GameObject CountDown(Transform pHolder, string pName, int piNumber, string pText)
	{
		// piNumber goes to the script and pText is only the shown text, so Go carries 4 while
		// showing "GO".
		return Screen<CountDown>(pHolder, pName, new string[0], (p, s) => { s._CountNumber = piNumber; Text("Count", p, pText); });
	}

	static void LevelSelection(Transform pPanel, LevelSelection pScreen)
	{
		// Level 2 and Level 3 already exist here, made by Screen from the button list.
		pScreen._LevelTwo = FindDeep(pPanel, "Level 2").GetComponent<Button>();
		pScreen._LevelThree = FindDeep(pPanel, "Level 3").GetComponent<Button>();
		pScreen._LevelTwoLocked = Sprite("Locked");
		pScreen._LevelThreeLocked = Sprite("Locked");
		for (int i = 1; i <= 3; i++)
		{
			var tBar = UI("ExpBar" + i, pPanel, typeof(ExpBar)).GetComponent<ExpBar>();
			tBar._Level = i;
			tBar._ExpFill = UI("Fill" + i, tBar.transform, typeof(Image)).GetComponent<Image>();
			// The Filled type makes the view print each bar's fill as a percentage.
			tBar._ExpFill.type = Image.Type.Filled;
		}
	}

	/// <summary>Twenty rows, each a MissionN button holding its texts and, in front, its locked overlay.</summary>
	static void MissionSelection(Transform pPanel, MissionSelectionPage pScreen)
	{
		// All six arrays share index i for the row Mission(i + 1).
		pScreen._LockedButton = new GameObject[20];
		pScreen._MissionName = new Text[20]; pScreen._KillCount = new Text[20]; pScreen._headShotCount = new Text[20];
		pScreen._LegShotCount = new Text[20]; pScreen._BulletCount = new Text[20];
		for (int i = 0; i < 20; i++)
		{
			var tRow = Button("Mission" + (i + 1), pPanel).transform;
			pScreen._MissionName[i] = Text("Name", tRow);
			pScreen._KillCount[i] = Text("Kills", tRow);
			pScreen._headShotCount[i] = Text("HeadShots", tRow);
			pScreen._LegShotCount[i] = Text("LegShots", tRow);
			pScreen._BulletCount[i] = Text("Bullets", tRow);
			// The overlay is made last in its row and nested in it, so while it shows it takes
			// taps on the row.
			pScreen._LockedButton[i] = Button("LockedButton", tRow).gameObject;
		}
	}

	static Button[] MissionButtons(Transform pPanel)
	{
		// Mission1 to Mission20 start non-interactable, so the view marks them "(off)".
		return Enumerable.Range(1, 20).Select(i => { var b = Button("Mission" + i, pPanel); b.interactable = false; return b; }).ToArray();
	}

	static void GameArea(Transform pPanel, GameArea pScreen)
	{
		// DownPanel holds the fire and zoom buttons, and the view reports it as mirrored when it
		// is turned 180°.
		var tDown = UI("DownPanel", pPanel).transform;
		Button("BulletTrigger", tDown);
		Button("ZoomIn", tDown);
		// ZoomOut starts with its image off, so it is hidden from the view and can't be tapped.
		Button("ZoomOut", tDown).image.enabled = false;
		var tSlider = UI("Reloading", pPanel, typeof(Slider));
		// The reload slider starts inactive, so neither the view nor the slider command sees it
		// while it stays that way.
		tSlider.SetActive(false);
		pScreen._Slider = tSlider.GetComponent<Slider>();
		pScreen._BulletCount = Text("BulletCount", pPanel);
		pScreen._KilledCount = Text("KilledCount", pPanel);
		pScreen._HeadShotsCount = Text("HeadShotsCount", pPanel);
		pScreen._LegShotCount = Text("LegShotCount", pPanel);
	}

	static void Settings(Transform pPanel, SettingScreen pScreen)
	{
		// These three toggles are not assigned to a field here; Fill links them only if the script
		// has public fields of matching names.
		Toggle("SFXtoggle", pPanel, "On", "Off");
		Toggle("MusicToggle", pPanel, "On", "Off");
		Toggle("VibratorToggle", pPanel, "On", "Off");
		pScreen._Drag = Toggle("Drag", pPanel, "Off", "On");
		pScreen._Gyro = Toggle("Gyro", pPanel, "On", "Off");
		pScreen._Left = Toggle("Left", pPanel, "Off", "On");
		pScreen._Slider = UI("Volume", pPanel, typeof(Slider)).GetComponent<Slider>();
		// Moving the volume slider calls the screen's OnSlider, with the slider as the argument.
		pScreen._Slider.onValueChanged.AddPersistentListener(pScreen, "OnSlider", pScreen._Slider);
	}
}
