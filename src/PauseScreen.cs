/*
 * Provides the in-game pause menu. Start plays a pop-up sound. Resume and the back key close the
 * screen, then load an input screen chosen from the "DragInput" preference. Retry starts a new
 * mission and reopens "MissionInfo". Home reports the score and returns to the main menu scene.
 * Both Retry and Home restore Time.timeScale to 1 first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;

public class PauseScreen : GUIItemsManager
{
    // Use this for initialization
    void Start()
    {

        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_PopUp, 1f);
        Init();
    }

    public override void OnButtonCallBack(GUIItem item)
    {
        if (item.name == "Resume")
        {
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);
        }
        else if (item.name == "Retry")
        {
            Time.timeScale = 1f;
            CRegister._MissionHandler.OnNewMission();
            OnNextorRetry();
        }
        else if (item.name == "Home")
        {
            Time.timeScale = 1f;
            // Submits the current score to the social leaderboard with no completion callback,
            // before the screen closes.
            Social.ReportScore(CRegister._GameManager._Score, "LEADERBOARD_ID", null);

          
            UICanvasHandler.Instance.CloseScreen(name, LoadHome);

           

        }


        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1f);


    }

    void OnScreenClose()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        // GetInt returns 0 when the key is absent, so if the preference was never set,
        // "Calibarate" is loaded.
        if (PlayerPrefs.GetInt("DragInput") == 0)
        {
            UICanvasHandler.Instance.LoadScreen("Calibarate");
        }
        else
        {
            UICanvasHandler.Instance.LoadScreen("Three");
        }
    }
    void OnNextorRetry()
    {
        UICanvasHandler.Instance.CloseScreen(gameObject.name, OnScreenClosed);

    }
    void OnScreenClosed()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MissionInfo");
    }
    void LoadHome()
    {
        // A non-additive LoadScene takes effect at the end of the frame, so the two calls below
        // still run on this screen.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MainMenu");
    }
    public override void OnKeyPressed()
    {
        if (mbIsAnimating == true) return;
        UICanvasHandler.Instance.CloseScreen(name, OnScreenClose);

    }

	public override void OnEntryAnimationCompleted ()
	{
		// Forces a garbage collection once the entry animation has finished.
		GC.Collect ();
	}
}
