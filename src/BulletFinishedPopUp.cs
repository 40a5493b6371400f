/*
 * Handles the out-of-bullets choice: watch a rewarded ad, or cancel into game over. Both paths
 * close the screen with OnScreenClosed as the callback. The ad callback sets a reward flag before
 * that close, and OnScreenClosed reads it to decide whether to report the finished video and load
 * the "Three" screen. After that check, it destroys this screen.
 */
using CAnimationFramework.CAction;
using UnityEngine;

public class BulletFinishedPopUp : GUIItemsManager
{
    string NextScreen;
    CActionSet mSet;
    bool mbCanDestroy;
    private bool mbisRewarded;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    public override void OnButtonCallBack(GUIItem item)
    {
        if (item.name == "WatchVideo")
        {
            CAdmobHelper.Instance.ShowRewardedAd(VideoReward);
        }
        else if (item.name == "Cancel")
        {
            CRegister._EventManager.GameOver();
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
        }
    }

    void OnScreenClosed()
    {
        if (mbisRewarded)
        {
            CRegister._EventManager.VideoCompleted();
            UICanvasHandler.Instance.LoadScreen("Three");
        }
        UICanvasHandler.Instance.DestroyScreen(gameObject);
    }
    void VideoReward(int amount)
    {
        if (amount > 0)
        {
            // The flag is read only later, in OnScreenClosed, once the close animation has
            // finished; an amount of zero or less leaves it false, so nothing is reported.
            mbisRewarded = true;
        }
        UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
    }
    public override void OnKeyPressed()
    {
        if (mbCanDestroy)
        {
            mbCanDestroy = false;
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
        }
    }

    public override void OnEntryAnimationCompleted()
    {
        System.GC.Collect();
    }
}
