/*
 * Builds the mission-selection screen for the current level. On start it passes the level to the
 * mission manager, hides the lock overlay on each mission that has been reached, fills in the name
 * and stats for all 20 missions, and sets the area title. Pressing a "MissionN" button stores the
 * zero-based index N-1 in the mission manager, starts a new mission through the mission handler,
 * then closes this screen. The close callback destroys the screen and loads "MissionInfo". The
 * Back button and the key press return to "MainMenu", and every button press plays the click
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSelectionPage : GUIItemsManager
{
    public Text _MissionArea;
    public Vector3 _VisibleMissionrect;
    public Vector3 _RectLeft;
    public Vector3 _RectRight;
    public GameObject[] _LockedButton;
    public Image _ResetButton;
    public Text _ResetText;
    public Text[] _MissionName;
    public Text[] _headShotCount;
    public Text[] _LegShotCount;
    public Text[] _KillCount;
    public Text[] _BulletCount;

    void Start()
    {
        Init();
        // The level is passed to the mission manager before any of its counts or names are read by
        // the two calls below.
        CRegister._MissionManger.OnLevelSelected(CRegister._GameManager.LevelNumber);

        CheckCompletedMission();
        PlaceValue();

        int level = CRegister._GameManager.LevelNumber;
        // Level 1 gives "MISSION AREA 1" and level 2 gives "MISSION AREA 2". Any other value,
        // including 0 or 4, falls to "MISSION AREA 3".
        if(level ==1)
        {
            _MissionArea.text = "MISSION AREA 1";
        }
        else if(level ==2) 
        {
            _MissionArea.text = "MISSION AREA 2";
        }
        else
        {
            _MissionArea.text = "MISSION AREA 3";
        }
    }
    /// <summary>
    /// Copies the mission manager's per-mission data into the labels for 20 missions. Each of the
    /// five label arrays, and each matching array on the manager, needs at least 20 entries, or
    /// indexing past the end throws.
    /// </summary>
    void PlaceValue()
    {
       
        for (int i = 0; i <= 19; i++)
        {
            // The display number is one more than the index. For example, i = 0 gives "1 : "
            // followed by MissionName[0].
            _MissionName[i].text =(i+1).ToString()+" : "+ CRegister._MissionManger.MissionName[i];
            _KillCount[i].text = CRegister._MissionManger.ThiefCount[i].ToString();
            _headShotCount[i].text = CRegister._MissionManger.HeadShotCount[i].ToString();
            _LegShotCount[i].text = CRegister._MissionManger.LegShotCount[i].ToString();
            _BulletCount[i].text = CRegister._MissionManger.BulletCount[i].ToString();
        }
    }
    /// <summary>
    /// Handles buttons by their GameObject name, so the scene's button names must match these
    /// strings exactly.
    /// </summary>
    public override void OnButtonCallBack(GUIItem item)
    {
        switch (item.name)
        {
            case "Mission1":
                // Mission numbers are zero-based, so "Mission1" maps to 0 and "Mission20" maps to
                // 19. The index is set before OnNewMission so the handler can read it.
                CRegister._MissionManger._MissionNumber = 0;
                CRegister._MissionHandler.OnNewMission();
                // Closes this screen, and the close call then runs OnScreenClose, which destroys
                // it and opens "MissionInfo".
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission2":
                  CRegister._MissionManger._MissionNumber = 1;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission3":
                CRegister._MissionManger._MissionNumber = 2;
                CRegister._MissionHandler.OnNewMission();

                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission4":
                CRegister._MissionManger._MissionNumber = 3;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission5":
                CRegister._MissionManger._MissionNumber = 4;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission6":
                CRegister._MissionManger._MissionNumber = 5;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission7":
                CRegister._MissionManger._MissionNumber = 6;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission8":
                CRegister._MissionManger._MissionNumber = 7;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission9":
                CRegister._MissionManger._MissionNumber = 8;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission10":
                CRegister._MissionManger._MissionNumber = 9;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission11":
                CRegister._MissionManger._MissionNumber = 10;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission12":
                CRegister._MissionManger._MissionNumber = 11;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission13":
                CRegister._MissionManger._MissionNumber = 12;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission14":
                CRegister._MissionManger._MissionNumber = 13;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission15":
                CRegister._MissionManger._MissionNumber = 14;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission16":
                CRegister._MissionManger._MissionNumber = 15;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name,OnScreenClose);
                break;

            case "Mission17":
                CRegister._MissionManger._MissionNumber = 16;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission18":
                CRegister._MissionManger._MissionNumber = 17;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Mission19":
                CRegister._MissionManger._MissionNumber = 18;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;

            case "Mission20":
                CRegister._MissionManger._MissionNumber = 19;
                CRegister._MissionHandler.OnNewMission();
                UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
                break;
            case "Reset":

                break;
            case "LockedButton":

                // Opens the locked-info screen without closing this one.
                UICanvasHandler.Instance.LoadScreen("MissionLockedInfo");

                break;

            case "Back":
                UICanvasHandler.Instance.CloseScreen(name, LoadMainPage);
                break;

            default:
                break;

        }
        // Runs after the switch, so the click sound plays for every button, including names with
        // no case.
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1f);

    }
    
    /// <summary>
    /// Hides lock overlays up to and including the finished-mission count for the current level.
    /// Levels other than 1 and 2 read the level-three count.
    /// </summary>
    void CheckCompletedMission()
    {
        int UnlockMission = 1;

        if(CRegister._GameManager.LevelNumber ==1)
        {
            UnlockMission = CRegister._MissionManger.LevoneFinishedMission;
        }
        else if(CRegister._GameManager.LevelNumber ==2)
        {
            UnlockMission = CRegister._MissionManger.LevtwoFinishedMission;
        }
        else
        {
            UnlockMission = CRegister._MissionManger.LevThreeFinishedMission;
        }
        // The count is clamped to 19, the last index of the 20 missions. For example, a count of
        // 25 becomes 19 and unlocks all of them.
        if(UnlockMission >=19)
        {
            UnlockMission = 19;
        }


        // The bound is inclusive, so a count of 3 hides overlays 0 to 3 and leaves missions 1 to 4
        // playable. A count of 0 still unlocks the first mission. A negative count runs no
        // iterations.
        for (int i = 0; i <= UnlockMission; i++)
        {
            _LockedButton[i].SetActive(false);
        }
   
    }


    /// <summary>
    /// Passed to CloseScreen as the completion callback after a mission is chosen.
    /// </summary>
    void OnScreenClose()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MissionInfo");
    }
    void GoBack()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MainMenu");
    }
    /// <summary>
    /// Destroys this screen and opens the main menu. It is used as the Back button's close callback
    /// and by the key press.
    /// </summary>
    void LoadMainPage()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MainMenu");
    }
    public override void OnKeyPressed()
    {
        // Ignores the key while mbIsAnimating is true. Otherwise it destroys the screen directly,
        // without going through CloseScreen.
        if (mbIsAnimating == true) return;

        LoadMainPage();

    }

}
