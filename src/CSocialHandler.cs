using UnityEngine;

/// <summary>
/// Sign-in, leaderboard, the rate prompt and sharing, through Social and the Android device.
/// </summary>
public class CSocialHandler : MonoBehaviour
{
	#region PRIVATE VAR

	private static CSocialHandler _Instance;

	/// <summary>Game overs to wait before the rate prompt while Common.MaxRateWaitCount is unset.</summary>
	private const int DefaultMaxRateWaitCount = 3;

	private bool mbAuthenticating;

	#endregion // PRIVATE VAR

	public static CSocialHandler Instance
	{
		get
		{
			// Created on first access and kept across scene loads.
			if (_Instance == null)
			{
				GameObject tInstanceGO = new GameObject();
				tInstanceGO.name = "CSocialHandler";
				_Instance = tInstanceGO.AddComponent<CSocialHandler>();
				GameObject.DontDestroyOnLoad(tInstanceGO);
			}
			return _Instance;
		}
	}

	#region CUSTOM FUNCTION

	public void Initialize()
	{
		SignIn(null);
	}

	public void ShowLeaderboardUI()
	{
		// Not signed in yet: sign in first and show the board once that succeeds.
		SignIn(Social.ShowLeaderboardUI);
	}

	/// <summary>
	/// Called at each game over. Once the count of game overs reaches the wait and the game is not
	/// rated yet, asks for a rating.
	/// </summary>
	public void CheckRatePopUp()
	{
		if (PlayerPrefs.GetInt(Common.RateGameCompleted, 0) == 1)
			return;

		int tWaitCount = PlayerPrefs.GetInt(Common.RateWaitCount, 0) + 1;
		PlayerPrefs.SetInt(Common.RateWaitCount, tWaitCount);
		if (tWaitCount < PlayerPrefs.GetInt(Common.MaxRateWaitCount, DefaultMaxRateWaitCount))
			return;

		AndroidNativeDialogueData tData = new AndroidNativeDialogueData();
		tData._Title = Common.RateGameTitle;
		tData._Message = Common.RateGameMessage;
		tData._ButtonPositive = "RATE";
		tData._ButtonNegative = "LATER";
		tData._PositiveResponse = OnRate;
		tData._NegativeResponse = OnRateLater;
		AndroidNativeDialogue.CreateNewDialogue(tData);
	}

	/// <summary>
	/// Opens the Android share chooser with the share title as subject and the message as text.
	/// </summary>
	public void DoShare()
	{
		AndroidJavaClass tIntentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject tIntent = new AndroidJavaObject("android.content.Intent");
		tIntent.Call<AndroidJavaObject>("setAction", tIntentClass.GetStatic<string>("ACTION_SEND"));
		tIntent.Call<AndroidJavaObject>("setType", "text/plain");
		tIntent.Call<AndroidJavaObject>("putExtra", tIntentClass.GetStatic<string>("EXTRA_SUBJECT"), Common.ShareGameTitle);
		tIntent.Call<AndroidJavaObject>("putExtra", tIntentClass.GetStatic<string>("EXTRA_TEXT"), Common.ShareGameMessage);

		AndroidJavaObject tChooser = tIntentClass.CallStatic<AndroidJavaObject>("createChooser", tIntent, Common.ShareGameTitle);
		AndroidJavaObject tActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		tActivity.Call("startActivity", tChooser);
	}

	private void SignIn(System.Action pOnSignedIn)
	{
		// No platform activated (PlayGamesPlatform.Activate sets it): nothing to sign in to.
		if (Social.Active == null)
			return;
		if (Social.localUser.authenticated)
		{
			if (pOnSignedIn != null)
				pOnSignedIn();
			return;
		}
		if (mbAuthenticating)
			return;

		mbAuthenticating = true;
		Social.localUser.Authenticate(tSuccess =>
		{
			mbAuthenticating = false;
			if (tSuccess && pOnSignedIn != null)
				pOnSignedIn();
		});
	}

	private void OnRate()
	{
		PlayerPrefs.SetInt(Common.RateGameCompleted, 1);
		PlayerPrefs.Save();
		Application.OpenURL(Common.RateGameLink);
	}

	private void OnRateLater()
	{
		PlayerPrefs.SetInt(Common.RateWaitCount, 0);
		PlayerPrefs.Save();
	}

	#endregion // CUSTOM FUNCTION
}
