/*
 * Splash screen that starts ads, Play Games sign-in and analytics in Start and shows a top banner.
 * After three seconds it closes itself, loads the title page screen and switches to the MainMenu
 * scene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class LoadingScreen : GUIItemsManager
{
	void Start()
	{		
		CAdmobHelper.Instance.Initialize ();
		// Activated before CSocialHandler initialises, since that handler signs in through the Play
		// Games platform.
		PlayGamesPlatform.Activate ();
		CSocialHandler.Instance.Initialize ();

		CAdmobHelper.Instance.ShowBannerAds (eAdMobHelperBannerPosition.TOP_CENTER);

		CSoundManager.Instance.SFXPlayer.Play (Common.SFX_Loading, 1.0f);
		Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
		Firebase.Analytics.FirebaseAnalytics.LogEvent ("LoadedGame");
		// A fixed three-second wait, called by method name, so OnLevelLoad must keep that exact
		// name.
		Invoke ("OnLevelLoad", 3.0f);
	}

	void OnLevelLoad()
	{
		UICanvasHandler.Instance.CloseScreen (name, OnScreenClosed);
	}

	void OnScreenClosed()
	{
		UICanvasHandler.Instance.DestroyScreen (gameObject);
		UICanvasHandler.Instance.LoadScreen ("TitlePage");
		System.GC.Collect ();
		SceneManager.LoadScene ("MainMenu");
	}
}
