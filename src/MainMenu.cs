/*
 * Runs the main menu screen: on start it initializes, plays background music and, after a short
 * delay, binds its canvas to the main camera. Play and Info record a target screen and close this
 * one; the close callback then destroys it and loads that target. LeaderBoard and Settings open
 * their screens without closing the menu. Escape opens a native quit dialog only while a shared
 * flag allows it and no animation is running.
 */
using UnityEngine;

public class MainMenu : GUIItemsManager
{
    #region PRIVATE VAR

    /// <summary>
    /// Set by a button click before the close animation starts, then read by OnScreenDestroy to
    /// choose the screen to load.
    /// </summary>
    private string NextScreen;

    #endregion // PRIVATE VAR

    #region MONOBEHAVIOUR FUNCTION

    // Use this for initialization
    void Start()
    {
        Init();
        CSoundManager.Instance.MusicPlayer.Play(Common.Music_BG);

        Invoke("CallOnNextFrame", 0.02f);
    }

    void CallOnNextFrame()
    {
        transform.GetComponent<Canvas>().worldCamera = Camera.main;
        transform.GetComponent<Canvas>().planeDistance = 4;
    }
 
    void Update()
    {
        // Escape is ignored while this shared flag is false; the Settings button clears it.
        if (!CRegister._isApplicationQuit)
            return;
        //Android QUIT click 
        if (Input.GetKeyDown(KeyCode.Escape) && !mbIsAnimating)
        {
            AndroidNativeDialogueData data = new AndroidNativeDialogueData();
            data._Title = "Quit Application";
            data._Message = "Are you sure you want to quit ?";
            data._ButtonPositive = "YES";
            data._ButtonNegative = "NO";

            data._PositiveResponse = OnQuit;
            data._NegativeResponse = OnDontQuit;

            AndroidNativeDialogue.CreateNewDialogue(data);
        }
    }
    #endregion // MONOBEHAVIOUR FUNCTION

    #region OVERRIDE FUNCTION

    public override void OnButtonCallBack (GUIItem item)
    {
        // Clicks during an animation are dropped entirely, including the click sound.
        if (mbIsAnimating)
            return;

        if (item.name == "Play")
        {
            NextScreen = "LevelSelection";
            UICanvasHandler.Instance.CloseScreen(name, OnScreenDestroy);
        }
        else if (item.name == "Info")
        {
            NextScreen = "CreditScreen";
            UICanvasHandler.Instance.CloseScreen(name, OnScreenDestroy);
        }
        else if (item.name == "LeaderBoard")
        {
            CSocialHandler.Instance.ShowLeaderboardUI();
        }
        else if (item.name == "Settings")
        {
            
            CRegister._isApplicationQuit = false;
            UICanvasHandler.Instance.LoadScreen("SettingScreen");
        }
        // Plays for every accepted click, even when the item name matches no branch.
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click);
    }


    //Called as call back when screen destroy animation complete. Helps to maintain smooth transition between screen
    void OnScreenDestroy()
    {
        // Runs only after the close animation finishes, so the next screen appears once this one
        // is gone.
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen(NextScreen);
    }

    #endregion // OVERRIDE FUNCTION

    #region CUSTOM FUNCTION

    void OnDontQuit()
    {
        
    }

    void OnQuit()
    {
        Application.Quit();
    }

    #endregion // CUSTOM FUNCTION

    public override void OnEntryAnimationCompleted()
    {
        System.GC.Collect();
    }
}
