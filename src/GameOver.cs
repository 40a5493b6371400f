/*
 * Shows the end-of-mission result. Start logs an analytics event, picks the success or failure
 * layout from the mission handler's accomplished flag, then shows and stores the score and asks
 * the social handler about a rating prompt. Home reports the score to a leaderboard and returns to
 * the main menu. Retry and Next both start a new mission and lead to MissionInfo, and an
 * interstitial ad is shown after each close.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : GUIItemsManager
{
    public Text _Experience;
    public Text _EarnedCoins;
    public Text _MissionStatus;
    public Text _ScoreText;

    public GameObject _NextButton;
    public GameObject _RetryButton;
    // Use this for initialization
    void Start()
    {
        Init();
        FirebaseAnalytics.LogEvent("GameOver");
        SceneManager.LoadScene("MainMenu");
        
        // The success path hides Retry and the failure path hides Next, so only one mission button
        // stays visible.
        if (CRegister._MissionHandler._IsMissionAccomplished)
        {
            _RetryButton.SetActive(false);
            OnMissionDone();
        }
        else
        {
            _NextButton.SetActive(false);
            OnMissionFailed();
        }
        _ScoreText.text = "SCORE: " + CRegister._GameManager._Score;

        // The stored score already includes any temporary score added by OnMissionDone, since that
        // runs earlier in Start.
        PlayerPrefs.SetInt("GameScore",CRegister._GameManager._Score);
        CSocialHandler.Instance.CheckRatePopUp();

    }

    public override void OnButtonCallBack(GUIItem item)
    {
        if (item.name == "Home")
        {
            Social.ReportScore (CRegister._GameManager._Score, GPGSIds.leaderboard_sniperleaderboard, null);
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        }
        else if (item.name == "Retry")
        {
            CRegister._MissionHandler.OnNewMission();
            UICanvasHandler.Instance.CloseScreen(gameObject.name, OnNextorRetry,true);
        }
        else if (item.name == "Next")
        {
            CRegister._MissionHandler.OnNewMission();
            UICanvasHandler.Instance.CloseScreen(gameObject.name, OnNextorRetry,true);
        }
        else if (item.name == "Share")
        {
            CSocialHandler.Instance.DoShare();
            print("Shared......");
        }
        else if (item.name == "Leaderboard")
        {
            CSocialHandler.Instance.ShowLeaderboardUI();
        }
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1);
    }

    void OnNextorRetry()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MissionInfo");
        CAdmobHelper.Instance.ShowInterstitialAds();
    }
    
    void OnScreenClosed()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MainMenu");
        CAdmobHelper.Instance.ShowInterstitialAds();
    }

    void OnMissionDone()
    {
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_LevelSuccess,1);
        // The mission number is advanced before OnMissionAccomplished runs, and the accomplished
        // flag is cleared so the next mission starts unmarked.
        CRegister._MissionManger._MissionNumber++;
        CRegister._MissionManger.OnMissionAccomplished();
        _MissionStatus.text = "MISSION ACCOMPLISHED";
        _MissionStatus.color = Color.green;
        CRegister._MissionHandler._IsMissionAccomplished = false;
        // Moves the mission's temporary score into the total, so 300 plus 50 gives 350, then
        // zeroes it; a failed mission only zeroes it.
        CRegister._GameManager._Score = CRegister._GameManager._Score + CRegister._GameManager._TempScore ;
        CRegister._GameManager._TempScore = 0;
    }

    void OnMissionFailed()
    {
        _MissionStatus.text = "MISSION FAILED";
        _MissionStatus.color = Color.red;
        CRegister._GameManager._TempScore = 0;

    }


    public override void OnKeyPressed()
    {
        if(!mbIsAnimating)
        {
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        }
    }

    public override void OnEntryAnimationCompleted()
    {
        System.GC.Collect();
    }
}
