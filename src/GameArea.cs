/*
 * Runs the in-game HUD: it loads the mission's bullet allowance, shows the bullet, kill, head-shot
 * and leg-shot counters, and turns button presses into zoom, fire, finish and pause actions. Start
 * subscribes five handlers to the shared event manager, and OnDestroy removes the same five.
 * Firing calls BulletFired, and OnShoot, on BulletFiredEvent, lowers the count. With no bullets
 * left, a rewarded-video refill is offered once per HUD; OnVideoDone then runs a reload slider
 * that restores five bullets. Leaving goes through CloseScreen, and msNextScreen names what
 * OnScreenClosed loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameArea : GUIItemsManager
{
    public GameObject _ZoomIn;
    public GameObject _ZoomOut;

    public Button _PauseButton;

    public int ReloadingSpeed = 2;

    public RectTransform _DownPanel;
    public RectTransform _BulletTriggerButton;
    public RectTransform _ZoomInButton;
    public RectTransform _ZoomOutButton;

    public Slider _Slider;
    public Text _BulletCount;
    public Text _KilledCount;
    public Text _HeadShotsCount;
    public Text _LegShotCount;

    private int miBulletCount;
    private int miTotalBullet;

    private bool mbLoading;

    private bool _mbIsVideoWatched;

    float mWaitTime = .05f;

    string msNextScreen;

    private bool _isback = true;
    // Use this for initialization
    void Start()
    {
        Init();
        BulletinOneSet = CRegister._MissionManger.BulletCount[CRegister._MissionManger._MissionNumber];
        CSoundManager.Instance.MusicPlayer.Play(Common.Music_MainMenu, 1);
        CRegister._GameManager._GameState = eGameState.Play;
        CRegister._CurrentScreen = gameObject;
        // OnBulletLoaded runs after 0.02 s, and until then mbLoaded is false, so OnButtonCallBack
        // ignores every press.
        Invoke("OnBulletLoaded",.02f);
        SetMissionStatus();
        CRegister._EventManager.GameOverEvent += OnGameOver;
        CRegister._EventManager.PauseEvent += OnPause;
        CRegister._EventManager.BulletFiredEvent += OnShoot;
        CRegister._EventManager.VideoAdsEvent += OnVideoDone;
        CRegister._EventManager.ResumeEvent += OnResume;
        CRegister._GameManager._isInGameArea = true;
        
        // The bottom panel is mirrored by a 180° Y rotation, and each button on it is turned back
        // by -180°, so the layout flips while the buttons themselves face forward.
        if (CRegister._GameManager._isLeft)
        {
            
            _DownPanel.Rotate(0f, 180f, 0f);
            _ZoomInButton.Rotate(0f, -180f, 0f);
            _ZoomOutButton.Rotate(0f, -180f, 0f);
            _BulletTriggerButton.Rotate(0f, -180f, 0f);
            
        }
    }
    bool mbLoaded;
    public override void OnButtonCallBack(GUIItem item)
    {
        // Presses are dropped during screen animations and whenever bullets are not loaded: during
        // the start delay, and from opening OutofBullets until the reload finishes.
        if(mbIsAnimating || !mbLoaded)
        {
            return;
        }
        if (item.name == "ZoomIn")
        {
            CRegister._ZoomHandler.OnZoomIn();
            _ZoomIn.GetComponent<Image>().enabled = false;
            _ZoomOut.GetComponent<Image>().enabled = true;
        }
        else if (item.name == "ZoomOut")
        {
            CRegister._ZoomHandler.OnZoomOut();
            _ZoomOut.GetComponent<Image>().enabled = false;
            _ZoomIn.GetComponent<Image>().enabled = true;
        }
        else if (item.name == "BulletTrigger")
        {
            if (miBulletCount > 0)
            {
                CRegister._EventManager.BulletFired();
                Invoke("SetMissionStatus", .5f);
            }
            else if (!mbLoading && !_mbIsVideoWatched && CAdmobHelper.Instance.isLoaded())
            {
                mbLoading = true;
                _mbIsVideoWatched = true;
                CRegister._EventManager.Pause();
                _isback = false;
                mbLoaded = false;
                UICanvasHandler.Instance.LoadScreen("OutofBullets");
            }
            else
            {
                CRegister._EventManager.GameOver();
            }
        }
        else if (item.name == "Finish")
        {
            CRegister._MissionHandler.OnFinishButton();
        }
        else 
        {
            CRegister._EventManager.Pause();
            msNextScreen = "PausePopUp";
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        }
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click,1);
    }

 

    /// <summary>
    /// Destroys this HUD and loads the screen named in msNextScreen, which is set before each
    /// CloseScreen call to either PausePopUp or GameOverUI.
    /// </summary>
    void OnScreenClosed()
    {
        
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen(msNextScreen);
    }
    
    void OnGameOver()
    {
        _PauseButton.interactable = false;
        // A won mission waits 2 s before leaving for the result screen; a failed one plays the
        // siren and failure sounds and leaves at once.
        if (CRegister._MissionHandler._IsMissionAccomplished)
        {
            Invoke("OnGameComplete", 2);
        }
        else
        {
            CSoundManager.Instance.SFXPlayer.Play(Common.SFX_PoliceSiren,1);
            CSoundManager.Instance.SFXPlayer.Play(Common.SFX_LevelFailed,1);
            OnGameComplete();
        }
    }

    void OnGameComplete()
    {
        msNextScreen = "GameOverUI";
        UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        CAdmobHelper.Instance.LoadVideoAds();
    }

    void OnPause()
    {
        
    }

    void OnResume()
    {
        
    }
    void OnShoot()
    {
        miBulletCount--;
        _BulletCount.text = miBulletCount + "/" + miTotalBullet;
    }
    
    int BulletinOneSet;
    /// <summary>
    /// Makes BulletinOneSet both the live count and the total. It holds the mission allowance at
    /// first and 5 after a video, so after a refill the text reads 5/5.
    /// </summary>
    void OnBulletLoaded()
    {
        mbLoaded = true;
        miBulletCount = BulletinOneSet;
        miTotalBullet = miBulletCount;
        _BulletCount.text = miBulletCount + "/" + miTotalBullet; 
        // Stopping by name ends the endless OnReloading loop, which calls this method itself;
        // without it, the loop would keep filling the slider and refilling bullets.
        StopCoroutine("OnReloading");
    }

    /// <summary>
    /// Every 0.05 s the slider grows by the frame time times ReloadingSpeed: with speed 2 and a
    /// 0.016 s frame, each step adds 0.032, so about 32 steps reach 1. At 1 it resets and hides the
    /// slider, clears mbLoading and loads the bullets.
    /// </summary>
    IEnumerator OnReloading()
    {
        yield return new WaitForSeconds(mWaitTime);
        while (true)
        {
            _Slider.value += (Time.deltaTime * ReloadingSpeed);
            if (_Slider.value >= 1)
            {
                _Slider.value = 0;
                _Slider.gameObject.SetActive(false);
                mbLoading = false;
                OnBulletLoaded();
            }
            yield return new WaitForSeconds(mWaitTime);
        }
    }
    void OnDestroy()
    {
        CRegister._GameManager._isInGameArea = false;
        CRegister._EventManager.GameOverEvent -= OnGameOver;
        CRegister._EventManager.PauseEvent -= OnPause;
        CRegister._EventManager.BulletFiredEvent -= OnShoot;
        CRegister._EventManager.VideoAdsEvent -= OnVideoDone;
        CRegister._EventManager.ResumeEvent -= OnResume;
    }
    void OnVideoDone()
    {
        BulletinOneSet = 5;
        _isback = true;
        _Slider.gameObject.SetActive(true);
        StartCoroutine("OnReloading");
    }

    void SetMissionStatus()
    {
        _BulletCount.text = miBulletCount + "/" + miTotalBullet; 
        
        var mNumber = CRegister._MissionManger._MissionNumber;
        _KilledCount.text = "Shoot : " + CRegister._MissionHandler._KillCount + "/" + CRegister._MissionManger.ThiefCount[mNumber];

        var mHead = CRegister._MissionManger.HeadShotCount[mNumber];
        var mHeadShotHit = CRegister._MissionHandler._HeadShotHit;
        if (mHead == 0 && !mbIsOnlyLegShot)
        {
            _HeadShotsCount.text = null;
        }
        else if (mHeadShotHit <= mHead && !mbIsOnlyLegShot)
        {
            _HeadShotsCount.text = "HeadShot : " + mHeadShotHit + "/" + mHead;
        }
        
        var mLeg = CRegister._MissionManger.LegShotCount[mNumber];
        var mLegShotHit = CRegister._MissionHandler._LegShotHit;
        if (mLeg == 0)
        {
            _LegShotCount.text = null;
        }
        else if (mLegShotHit <= mLeg && mHead > 0)
        {
            _LegShotCount.text = "LegShot : " + mLegShotHit + "/" + mLeg;
        }
        else if (mLegShotHit <= mLeg && mHead == 0)
        {
            mbIsOnlyLegShot = true;
            _HeadShotsCount.text = "LegShot : " + mLegShotHit + "/" + mLeg + "  ";
            _LegShotCount.text = null;
        }
    }

    bool mbIsOnlyLegShot;
    public override void OnKeyPressed()
    {
        // _isback is false from the moment the refill is offered until OnVideoDone, so the back
        // key cannot pause during that time.
        if(!mbIsAnimating && _isback)
        {
            CRegister._EventManager.Pause();
            msNextScreen = "PausePopUp";
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        }
    }

    
    void SetMissionDetail()
    {
    }
    
    void ChecKMissionStatus()
    {
    }
}
