/*
 * Offers a calibrate action. Any button, or the back key outside an animation, closes the screen,
 * and the close callback destroys it and loads the "Three" screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CalibarateScreen : GUIItemsManager
{
    // Use this for initialization
    void Start()
    {
        Init();
    }

    public override void OnButtonCallBack(GUIItem item)
    {
        if (item.name == "Calibarate")
        {
            CRegister._EventManager.Calibarate();
            UICanvasHandler.Instance.CloseScreen(name,OnScreenClosed,true);
        }
        else
        {
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
        }
        // The click sound plays for every button, after the close request has been made.
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click,1);
    }

    void OnScreenClosed()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("Three");
    }

    public override void OnKeyPressed()
    {
        if(!mbIsAnimating)
        {
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
        }
    }
}
