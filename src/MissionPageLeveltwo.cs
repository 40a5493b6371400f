/*
 * Mission grid for the second level, unlocked by the mission manager's in-memory count of finished
 * level-two missions rather than a stored preference. Start enables buttons up to that count.
 * Tapping "MissionN" stores N-1 as the mission number and closes the grid. The close callback
 * destroys the grid and loads the mission info screen, which reads that number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPageLeveltwo : GUIItemsManager
{
	/// <summary>
	/// Needs at least twenty entries, because the unlock loop can reach index 19.
	/// </summary>
	public Button[] _MissionButton;
	public Image _ResetButton;
	public Text _ResetText;
	void Start()
	{
		Init();
		CheckCompletedMission ();
	}

	public override void OnButtonCallBack(GUIItem item)
	{
		// Each "MissionN" case writes N-1. For example, "Mission1" gives 0 and "Mission20" gives
		// 19, matching the zero-based arrays the info screen indexes.
		switch (item.name) 
		{
		case "Mission1":
			CRegister._MissionManger._MissionNumber = 0;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;

		case "Mission2":
			CRegister._MissionManger._MissionNumber = 1;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;

		case "Mission3":
			CRegister._MissionManger._MissionNumber = 2;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;

		case "Mission4":
			CRegister._MissionManger._MissionNumber = 3;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission5":
			CRegister._MissionManger._MissionNumber = 4;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission6":
			CRegister._MissionManger._MissionNumber = 5;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission7":
			CRegister._MissionManger._MissionNumber = 6;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission8":
			CRegister._MissionManger._MissionNumber = 7;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission9":
			CRegister._MissionManger._MissionNumber = 8;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission10":
			CRegister._MissionManger._MissionNumber = 9;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission11":
			CRegister._MissionManger._MissionNumber = 10;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission12":
			CRegister._MissionManger._MissionNumber = 11;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission13":
			CRegister._MissionManger._MissionNumber = 12;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission14":
			CRegister._MissionManger._MissionNumber = 13;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission15":
			CRegister._MissionManger._MissionNumber = 14;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission16":
			CRegister._MissionManger._MissionNumber = 15;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission17":
			CRegister._MissionManger._MissionNumber = 16;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission18":
			CRegister._MissionManger._MissionNumber = 17;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission19":
			CRegister._MissionManger._MissionNumber = 18;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;
		case "Mission20":
			CRegister._MissionManger._MissionNumber = 19;
			UICanvasHandler.Instance.CloseScreen(this.name, OnScreenClose);
			break;

		case "Reset":
			break;
		}
	}

	void CheckCompletedMission()
	{
		// Reads the in-memory count, which the level selection's reset zeroes along with its
		// PlayerPrefs key.
		int unlockMission = CRegister._MissionManger.LevtwoFinishedMission;
		// Capped at 19 so the index stays within the twenty buttons; N finished missions enable
		// buttons 0 to N, the next mission as well.
		if (unlockMission >= 19)
		{
			unlockMission = 19;
		}
	
		// Example: 3 finished missions enable buttons 0 to 3, and 0 still enables button 0, so the
		// first mission is open from the start; a negative count skips the loop.
		for (int i = 0; i <= unlockMission; i++) 
		{
			_MissionButton [i].interactable = true;
		}			
	}

	/// <summary>
	/// Destroys the grid first, then loads the info screen that reads the mission number stored
	/// above.
	/// </summary>
	void OnScreenClose()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen ("MissionInfo");
	}

	void GoBack()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen ("MainMenu");
	}




}
