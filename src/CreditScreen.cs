/*
 * Shows the credits in a scroll view that FixedUpdate keeps moving at a fixed speed. Any button,
 * or the back key outside an animation, closes the screen and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditScreen : GUIItemsManager
{
    public Text _Content;
    
    public float _AutoSpeed;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    public override void OnButtonCallBack(GUIItem item)
    {
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1);
        UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
    }
    void OnScreenClosed()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        UICanvasHandler.Instance.LoadScreen("MainMenu");
    }
    
    public UnityEngine.UI.ScrollRect _ScorllRect;

    private Vector3 mvContentpos;

    void FixedUpdate()
    {
        // Stop scrolling once it reaches top
        if (_ScorllRect.velocity.y == 0)
        {
            // A normalized position above 1 means the content was overscrolled past the top; once
            // motion has stopped, it is clamped back to exactly 1.
            if (_ScorllRect.verticalNormalizedPosition > 1f)
            {
                _ScorllRect.verticalNormalizedPosition = 1f;
            }
        }

        // Force scroll
        if (_ScorllRect.verticalNormalizedPosition >= 0f)
        {
            // The velocity is reset to 80 on every physics step while the position is 0 or more,
            // so scrolling never slows down on its own.
            _ScorllRect.velocity = new Vector2(0, 80f);
        }
    }

    public override void OnKeyPressed()
    {
        if(!mbIsAnimating)
        {
            UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed, true);
        }
    }
}
