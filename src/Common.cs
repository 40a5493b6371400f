using UnityEngine;

/// <summary>
/// This class details about the common details used in the game. 
/// </summary>
public class Common {
	#region Audio specified strings.
	/// <summary>
	/// Names of the background music used.
	/// </summary>
	//Music files** BG Music** Background music to be looping
	public static string Music_MainMenu = "BGSound1";
	public static string Music_BG = "BGSound2";

	/// <summary>
	/// Names of the sound effects used.
	/// </summary>
	public static string SFX_ButtonClickOn = "ButtonClickOnMenu"; // File e - ButtonClickOnMenu
	public static string SFX_Click = "Click"; // File e - Click
	public static string SFX_LevelSuccess = "MissionSuccess"; // Mission Success Man: yes
	public static string SFX_Loading = "LoadingScreen"; // File e - LoadingScreen
	public static string SFX_PopUp = "PopUp"; //  File e - PopUp
	public static string SFX_LevelFailed = "MissionFailed"; // Mission Failed Man: ugh
	public static string SFX_PoliceSiren = "Police Siren";
	public static string SFX_Shoot = "Shoot"; //  File  on firing arrow, bullet etc
	public static string SFX_Scream = "Scream";
	public static string SFX_Scream2 = "Scream2";
	public static string SFX_Scream3 = "Scream3";
	public static string SFX_Scream4 = "Scream4";
	public static string SFX_HeadShot = "HeadShoot";
	public static string SFX_Blood = "Blood";
	public static string SFX_Splash = "Splash";//File - Splash
	#endregion

	#region Common Details
	//! Boolean for checking whether ads are enabled in the application.
	public static bool AdsEnabled = true;

    //!Total frames in game.
    public static int TotalFramesInGame  = 10;

    //! Total balls used in the game
	public static int BallsAvailable = 30;

    //! Number of trickshot levels
    public static int TrickShotLevels = 30;

    //! Number of levels unlocked at the start
    public static int InitialUnlockedLevelNumber = 3;

    #endregion
    #region Common Playerprefs
    //! PlayerPrefs for ads in the application.
    public static string ShouldShowAds = "ShouldShowAds";

	//! PlayerPrefs for keeping track of currentlevel
	public static string CurrentLevelNumber = "LevelNumber";

    //! PlayerPref unlocked level number
    public static string UnlockedLevelNumber = "UnlockedLevelNumber";

    //! PlayerPref for keeping track of current ball the player is using in game.
    public static string BallNo_1 = "BallNo_1";

    //! PlayerPref for keeping track of ball 2 of the player.
    public static string BallNo_2 = "BallNo_2";

    //! PlayerPref to identify whether a ball is purchased.
    public static string PurchasedBall = "PurchasedBall";

    //! PlayerPref for identifying whether a ball is locked or not.
    public static string BallLocked = "BallLocked";

    //! String path to get all the balls.
	public static string BallTexturePath = "BallTextures/Ball";

    //! Achievemenet string based on OS
    public static string AchievementData_IOS = "AchievementData_IOS";
	public static string AchievementData_Android = "AchievementData_Android";
	public static string AchievementData = "AchievementData";
    #endregion
    #region Rate And Share Details
    //! Gets updated based on the rate game complete
    public static string RateGameCompleted = "RateGameCompleted";

    //! Max number of times the game should wait to show popup.
    public static string MaxRateWaitCount = "MaxRateWaitCount";

    //! Storing number of times waiting to show popup
    public static string RateWaitCount = "RateWaitCount";

    //! Rate Details
    public static string RateGameTitle = "Rate Sniper Stick Escape";
	public static string RateGameMessage = "If you enjoy playing this game , would you mind taking a moment to rate it? It won't take more than a minute. Thanks for your support!";
	public static string RateGameLink = "https://play.google.com/store/apps/details?id=com.examplestudio.Sniper";

    //! Share Details
    public static string ShareGameTitle = "Sniper Stick Escape";
	public static string ShareGameMessage = "This game is pretty cool. Check it out on Google Play Games.See if you can beat my score! \n\nhttps://play.google.com/store/apps/details?id=com.examplestudio.Sniper";
	#endregion

	#region Common Variables.
	/// <summary>
	/// First time initialize all the  Playerprefdetails
	/// 
	/// </summary>
	public static void DoFirstTimeInitialization()
	{
		// Applied on every call, not just on the first launch.
		Application.targetFrameRate = 50;
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//! For Initialize PlayerPrefs for the first time.
		if (!PlayerPrefs.HasKey ("FirstTimeCompleted")) {

			// Once this marker exists, the whole block is skipped, so saved locks and level
			// progress are not reset by later calls.
			PlayerPrefs.SetInt ("FirstTimeCompleted", 1);

            //! Setting various ballpurchase player prefs
            for (int i = 0; i< 20; i++)
            {
                // Keys are BallLocked plus the loop index, BallLocked0 to BallLocked19. 0 means
                // unlocked and 1 locked, so balls 0, 1 and 2 start open and 3 to 19 start locked.
                if(i<=2)
                {
                    PlayerPrefs.SetInt(BallLocked + i, 0);
                }
                else
                {
                    PlayerPrefs.SetInt(BallLocked + i, 1);
                }
            }

            // A fresh install opens only the first InitialUnlockedLevelNumber levels, 3 by
            // default.
            PlayerPrefs.SetInt(UnlockedLevelNumber, InitialUnlockedLevelNumber);
		}
	}
	#endregion
}
