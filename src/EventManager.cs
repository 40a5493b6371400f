/*
 * Serves as a shared hub of parameterless game events. Awake registers this instance in CRegister
 * and keeps it alive across scene loads, and each public method raises one event. Pause, Resume
 * and GameOver also set the game state on CRegister._GameManager and change the global time scale,
 * so a GameManager must be registered before they run. Each event is invoked directly, so it needs
 * at least one subscriber before its method is called.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        CRegister._EventManager = this;
        DontDestroyOnLoad(gameObject);
	}
	

    public delegate void GameEvent();
    public event GameEvent PauseEvent;
    public event GameEvent ResumeEvent;
    public event GameEvent BulletFiredEvent;
    public event GameEvent GameOverEvent;
    public event GameEvent VideoAdsEvent;
    public event GameEvent ResetEvent;
    public event GameEvent CalibarateEvent;

    public void BulletFired()
    {
        BulletFiredEvent(); 
    }

    public void Pause()
    {
        // Subscribers run before the state changes, so they still see the previous state.
        PauseEvent();
        CRegister._GameManager._GameState = eGameState.Pause;
        // A time scale of 0 freezes physics and time-based updates until Resume sets it back to 1.
        Time.timeScale = 0;
    }

    public void Resume()
    {
        ResumeEvent();
        CRegister._GameManager._GameState = eGameState.Play;
        Time.timeScale = 1;
    }

    public void GameOver()
    {
        GameOverEvent();
        // Unlike Pause, game over keeps normal time running while the state still reads Pause.
        Time.timeScale = 1;
        CRegister._GameManager._GameState = eGameState.Pause;
    }

    public void VideoCompleted()
    {
        VideoAdsEvent();
    }

    public void OnResetEvent()
    {
        ResetEvent();
    }

    public void Calibarate()
    {
        CalibarateEvent();
    }
}
