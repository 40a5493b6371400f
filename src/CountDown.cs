/*
 * Acts as one step of a countdown chain: each instance closes itself as soon as it starts, and its
 * _CountNumber picks what opens next. The value 3 loads "Two", 2 loads "One", 1 loads "Go", and 4
 * brings up GameArea and resumes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CountDown : GUIItemsManager
{
    public int _CountNumber;
    // Use this for initialization
    void Start()
    {
        Init();
        CSoundManager.Instance.SFXPlayer.Play(Common.SFX_Click, 1);
        UICanvasHandler.Instance.CloseScreen(name, OnScreenClosed,true);
    }
    void OnScreenClosed()
    {
        UICanvasHandler.Instance.DestroyScreen(gameObject);
        switch (_CountNumber)
        {
            case 1:
                UICanvasHandler.Instance.LoadScreen("Go");
            break;
            
            case 2:
                UICanvasHandler.Instance.LoadScreen("One");
            break;
            
            case 3:
                UICanvasHandler.Instance.LoadScreen("Two");
            break;
                
            case 4:
                // GameArea is loaded only when no object of that name exists, so a second one is
                // never created; Resume fires in both cases.
                if(GameObject.Find("GameArea")==null)
                {
                    UICanvasHandler.Instance.LoadScreen("GameArea");
                }
                CRegister._EventManager.Resume();
            break;
            
        }
    }
}
