/*
 * Holds game-wide state in one object that persists across scenes. Start caps the frame rate at
 * 50, keeps the screen awake, registers this instance in CRegister, and loads the saved score and
 * handedness from PlayerPrefs. LoadLevel then switches scenes according to LevelNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public eGameState _GameState = eGameState.Pause;
    public int _Score;
    public int _TempScore;
    public bool _isCalibrated;
    public bool _isInGameArea;
    public bool _isLeft;
    public int LevelNumber;
	// Use this for initialization
	void Start () {
	    
        Application.targetFrameRate = 50;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DontDestroyOnLoad(gameObject);
        CRegister._GameManager = this;
        // GetInt returns 0 for a missing key, so a first run starts with score 0 and right-handed.
        _Score = PlayerPrefs.GetInt("GameScore");
        _isLeft = PlayerPrefs.GetInt("IsLeftHander") == 1;
	}

	/// <summary>Loads the scene of LevelNumber; any number but 1 or 2 loads Level 3.</summary>
	public void LoadLevel()
	{
		if (LevelNumber == 1) {
			SceneManager.LoadScene ("Level 1");
		} else if(LevelNumber == 2){
			SceneManager.LoadScene ("Level 2");
		}
		else{
			SceneManager.LoadScene ("Level 3");
		}
	}

}
