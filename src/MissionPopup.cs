/*
 * Mission detail pop-up with a drag/gyro toggle pair that flips the "DragInput" preference. Start
 * pauses the game state and fills the details. Any toggle tap steps both toggles once and flips
 * the preference. Play, or the back key, loads the level, sets the "Tutorial" preference to 1 and
 * closes. The close goes to "Three", or to "Calibarate" when not calibrated and drag input is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPopup : GUIItemsManager {

	public Text _MissionDetails;
	public int CurrentMissionNumber;
	public GUIToggleButton _Drag;
	public GUIToggleButton _Gyro;
	void Start () {
		Init ();
		CRegister._GameManager._GameState = eGameState.Pause;
		CurrentMissionNumber = CRegister._MissionManger._MissionNumber;
		ShowMissionInfo ();
		// The toggles open at the gyro look; drag input moves both on so they show the setting.
		if (PlayerPrefs.GetInt ("DragInput") == 1) {
			_Drag.onNextButton (null);
			_Gyro.onNextButton (null);
		}

		CSoundManager.Instance.SFXPlayer.Play (Common.SFX_PopUp, 1.0f);
	}

	public override void OnButtonCallBack (GUIItem item)
	{
		if (item.name == "Play") {
			CRegister._GameManager.LoadLevel ();
			UICanvasHandler.Instance.CloseScreen (name, OnScreenClosed);
			// Storing 1 here makes the mission info screen skip the tutorial page on later starts.
			PlayerPrefs.SetInt ("Tutorial", 1);
		}
		else if (item.name == "Gyro") {
			// The tapped toggle steps here and OnGyro steps the other, so a single tap moves both
			// by one.
			_Gyro.onNextButton (null);
			OnGyro ();
		} 
		else if (item.name == "Drag") {
			_Drag.onNextButton (null);
			OnDrag ();
		}

		CSoundManager.Instance.SFXPlayer.Play (Common.SFX_Click, 1.0f);
	}

	void OnSceneLoad()
	{
		CancelInvoke ("OnSceneLoad");
		// Only scheduled from OnKeyPressed, so the Play button path leaves the time scale
		// unchanged.
		Time.timeScale = 0.0f;
	}


	void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		if (CRegister._GameManager._isCalibrated || PlayerPrefs.GetInt("DragInput")==1) {
			UICanvasHandler.Instance.LoadScreen ("Three");

		} else {
			UICanvasHandler.Instance.LoadScreen ("Calibarate");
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
			CRegister._GameManager.LoadLevel ();
			UICanvasHandler.Instance.CloseScreen (name, OnScreenClosed);
			// Scheduled by name, 0.5 s after the close starts.
			Invoke ("OnSceneLoad", 0.5f);
			PlayerPrefs.SetInt ("Tutorial", 1);
		}
	}

	void OnDrag()
	{
		 
		// Flips the stored value: 0 becomes 1, and 1 or any other value becomes 0.
		if (PlayerPrefs.GetInt ("DragInput") == 0) {
			PlayerPrefs.SetInt ("DragInput", 1);
		} else {
			PlayerPrefs.SetInt ("DragInput", 0);
		}
		_Gyro.onNextButton (null);
	}

	/// <summary>
	/// Same flip as OnDrag, but it steps the drag toggle instead of the gyro one.
	/// </summary>
	void OnGyro()
	{
		if (PlayerPrefs.GetInt ("DragInput") == 0) {
			PlayerPrefs.SetInt ("DragInput", 1);
		} else {
			PlayerPrefs.SetInt ("DragInput", 0);
		}
		_Drag.onNextButton (null);
	}



}
