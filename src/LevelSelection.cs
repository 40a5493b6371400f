/*
 * Shows the level picker, which leads to mission selection, credits, settings, the leaderboard or
 * a reset pop-up. Start sets locked sprites from the unlocked-level count and subscribes to the
 * reset event, and OnDestroy unsubscribes. Level buttons and the back key store a target in
 * NextScreen, then start an animated close. Its completion callback, OnScreenDestroy, destroys
 * this screen and loads that target. Level 2 needs an unlocked count of at least 1 and Level 3 at
 * least 2; otherwise the locked pop-up opens instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;

public class LevelSelection : GUIItemsManager
{

	void Start()
	{
		Init ();
		CheckedLevelLockedState ();
		CSoundManager.Instance.MusicPlayer.Play (Common.Music_BG, 1.0f);
		// Paired with the removal in OnDestroy so a destroyed screen is not called on later
		// resets.
		CRegister._EventManager.ResetEvent += OnReset;


	}

	/// <summary>
	/// Written before each animated close and read by OnScreenDestroy when the close finishes, so
	/// it must be set before CloseScreen is called.
	/// </summary>
	string NextScreen;
	public override void OnButtonCallBack(GUIItem item)
	{
		// Taps during a screen animation are ignored, so a second tap cannot start a second close;
		// not even the click sound plays.
		if (mbIsAnimating) {
			return;
		}
		if (item.name == "Level 1") {
			CRegister._GameManager.LevelNumber = 1;
			NextScreen = "MissionSelectionScreen";
			UICanvasHandler.Instance.CloseScreen (name, OnScreenDestroy);
		} else if (item.name == "Level 2") {
			if (CRegister._MissionManger.UnlockedLev >= 1) {
				CRegister._GameManager.LevelNumber = 2;
				NextScreen = "MissionSelectionScreen";
				UICanvasHandler.Instance.CloseScreen (name, OnScreenDestroy);
			} else {
				ShowLockedPoPuP ();
			}
		} else if (item.name == "Level 3") {
			if (CRegister._MissionManger.UnlockedLev >= 2) {
				CRegister._GameManager.LevelNumber = 3;
				NextScreen = "MissionSelectionScreen";
				UICanvasHandler.Instance.CloseScreen (name, OnScreenDestroy);
			} else {
				ShowLockedPoPuP ();
			}
		} else if (item.name == "Info") {
			// Credits replace this screen at once, without the closing animation or its callback.
			NextScreen = "CreditScreen";
			UICanvasHandler.Instance.DestroyScreen (gameObject);
			UICanvasHandler.Instance.LoadScreen (NextScreen);
		} else if (item.name == "LeaderBoard") {
			CSocialHandler.Instance.ShowLeaderboardUI ();
		} else if (item.name == "Settings") {
			// Clearing this flag stops FixedUpdate from offering the quit dialogue while settings
			// are open.
			CRegister._isApplicationQuit = false;
			UICanvasHandler.Instance.LoadScreen ("SettingScreen");
		} else if (item.name == "Reset") {
			UICanvasHandler.Instance.LoadScreen("ResetPopUp");
		} 

		// Plays for every tap that gets past the animation check, including taps on locked levels
		// and unmatched names.
		CSoundManager.Instance.SFXPlayer.Play (Common.SFX_Click, 1.0f);
	}

	void OnScreenDestroy()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen (NextScreen);
	}

	public override void OnKeyPressed ()
	{
		if (!mbIsAnimating) {
			NextScreen = "MainMenu";
			UICanvasHandler.Instance.CloseScreen (this.name, OnScreenDestroy);
		}
	}

	public override void OnEntryAnimationCompleted ()
	{
		System.GC.Collect ();
	}


	void OnDontQuit()
	{
		
	}

	void OnQuit()
	{
		Application.Quit ();
	}

	void FixedUpdate()
	{
		// The native quit dialogue is offered only while the flag is true; the Settings button
		// sets it false.
		if(CRegister._isApplicationQuit ==false)
			return;
		

		if (Input.GetKeyDown(KeyCode.Escape) && !mbIsAnimating)
		{
			AndroidNativeDialogueData _DialogueData = new AndroidNativeDialogueData();
			_DialogueData._Title = "Quit Application";
			_DialogueData._Message = "Are you sure you want to quit ?";
			_DialogueData._ButtonPositive = "YES";
			_DialogueData._ButtonNegative = "NO";
			_DialogueData._PositiveResponse = OnQuit;
			_DialogueData._NegativeResponse = OnDontQuit;
			AndroidNativeDialogue.CreateNewDialogue (_DialogueData);
		}
	}

	void ShowLockedPoPuP()
	{
		UICanvasHandler.Instance.LoadScreen ("LockedPopUp");
	}


	public Sprite _LevelTwoLocked;
	public Sprite _LevelThreeLocked;
	public Button _LevelTwo;
	public Button _LevelThree;
	/// <summary>
	/// Example: an unlocked count of 0 gives Level 2 and Level 3 their locked sprites and no
	/// transition; 1 locks only Level 3; 2 or more leaves both buttons as set in the scene.
	/// </summary>
	void CheckedLevelLockedState()
	{
		
		if (CRegister._MissionManger.UnlockedLev < 1) {
			_LevelThree.image.sprite = _LevelThreeLocked;
			_LevelTwo.image.sprite = _LevelTwoLocked ;

			_LevelThree.transition = Selectable.Transition.None;
			_LevelTwo.transition = Selectable.Transition.None;
		} else if (CRegister._MissionManger.UnlockedLev < 2) {
			_LevelThree.image.sprite = _LevelThreeLocked;
			_LevelThree.transition = Selectable.Transition.None;

		}
			
	}

	void OnReset()
	{
		UICanvasHandler.Instance.CloseScreen (name, ResetGame);
	}

	/// <summary>
	/// Reloads a screen under this object's own name, then zeroes the finished-mission counts both
	/// in PlayerPrefs and on the mission manager, so stored and in-memory progress agree.
	/// </summary>
	void ResetGame()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen (name);

		PlayerPrefs.SetInt ("LevelOneFinishedMission", 0);
		PlayerPrefs.SetInt ("LevelTwoFinishedMission", 0);
		PlayerPrefs.SetInt ("LevelThreeFinishedMission", 0);

		CRegister._MissionManger.LevoneFinishedMission = 0;
		CRegister._MissionManger.LevtwoFinishedMission = 0;
		CRegister._MissionManger.LevThreeFinishedMission = 0;

	}
	void OnDestroy()
	{
		CRegister._EventManager.ResetEvent -= OnReset;
	}



}
