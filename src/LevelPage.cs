/*
 * Unlocks the level page's mission buttons according to how many missions of the current level are
 * finished; the Back case in the button callback performs no action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelPage : GUIItemsManager
{

    public Button[] _MissionButton;
    // Use this for initialization
    void Start()
    {
        Init();
        var mEnableMission = 0;
        var mLevel = CRegister._GameManager.LevelNumber;
        switch (mLevel)
        {
            case 1:
                mEnableMission = CRegister._MissionManger.LevoneFinishedMission;
                break;
            case 2:
                mEnableMission = CRegister._MissionManger.LevtwoFinishedMission;
                break;
            case 3:
                mEnableMission = CRegister._MissionManger.LevThreeFinishedMission;
                break;
        }
        // Buttons 0 up to the finished count minus 1 become interactable, so 3 finished missions
        // unlock the first three; a level outside 1 to 3 keeps the count at 0.
        for (int i = 0; i < mEnableMission; i++)
        {
            _MissionButton[i].interactable = true;
        }
    }

    public override void OnButtonCallBack(GUIItem item)
    {
        var mName = item.name;
        switch (mName)
        {
            case "Back":
                break;
        }
    }

}
