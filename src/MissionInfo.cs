/*
 * Shows the chosen mission's name and details while the game state is Pause, then starts play.
 * Play or the back key either opens the tutorial page, when the "Tutorial" preference is not 1, or
 * loads the level. After a level load, a tenth of a second later time is frozen and the screen
 * closes to "Three", or to "Calibarate" if not yet calibrated and drag input is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionInfo : GUIItemsManager {

	public Text _MissionDetails;
	public Text _MissionName;
	public int CurrentMissionNumber;
	// Use this for initialization
	void Start () {
			Init ();
			CRegister._GameManager._GameState = eGameState.Pause;
			CurrentMissionNumber = CRegister._MissionManger._MissionNumber;
			// _MissionNumber indexes MissionName and MissionDetail directly, so it must lie inside
			// both arrays.
			_MissionName.text = CRegister._MissionManger.MissionName [CurrentMissionNumber];
			ShowMissionInfo ();

			CSoundManager.Instance.SFXPlayer.Play (Common.SFX_PopUp, 1.0f);
	}

	public override void OnButtonCallBack (GUIItem item)
	{
		if (item.name == "Play") {
			if (PlayerPrefs.GetInt ("Tutorial") == 1) {
				CRegister._GameManager.LoadLevel ();
				// Invoked by name after 0.1 s; OnSceneLoad cancels any further pending call before
				// freezing time.
				Invoke ("OnSceneLoad", 0.1f);
			} else {
				UICanvasHandler.Instance.CloseScreen(name, LoadTutorial);
			}

		}
		CSoundManager.Instance.SFXPlayer.Play (Common.SFX_Click, 1.0f);
	}

	void OnSceneLoad()
	{
		CancelInvoke ("OnSceneLoad");
		// Time scale stays at zero after this screen closes, so play stays paused until other code
		// changes it.
		Time.timeScale = 0.0f;
		UICanvasHandler.Instance.CloseScreen (name, OnScreenClosed);
	}

	void LoadTutorial()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen ("TutorialPage");
	}

	void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		if (CRegister._GameManager._isCalibrated || PlayerPrefs.GetInt("DragInput")==1) {
			UICanvasHandler.Instance.LoadScreen ("Three");

		} else {
			UICanvasHandler.Instance.LoadScreen ("Calibarate");
			// Set as soon as calibration is requested, so the next mission start goes straight to
			// "Three".
			CRegister._GameManager._isCalibrated = true;
		}
	}

	void ShowMissionInfo()
	{
		if (_MissionDetails != null) {
			
			_MissionDetails.text = CRegister._MissionManger.MissionDetail [CurrentMissionNumber];
		}

	}
		

	public override void OnKeyPressed ()
	{
		if (!mbIsAnimating) {
			if (PlayerPrefs.GetInt ("Tutorial") == 1) {
				CRegister._GameManager.LoadLevel ();
				Invoke ("OnSceneLoad", 0.1f);
			} else {
				UICanvasHandler.Instance.CloseScreen (name, LoadTutorial);
			}
		}
	}

}
