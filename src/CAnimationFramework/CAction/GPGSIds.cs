/*
 * Gathers shared declarations with no behaviour: string ids for a leaderboard and achievements,
 * enums for action state, easing and timing, and interface shapes for the Google Play Games, Play
 * services stats and Google Mobile Ads client layers. It also holds the game's own enums for
 * banner placement, UI items, panels, movement, game state and languages. These types only fix
 * names, values and signatures that other code compiles against. The System and
 * System.Collections.Generic imports supply EventHandler, EventArgs, IntPtr, Action and List for
 * the interfaces below.
 */
using System;
using System.Collections.Generic;
		
/// <summary>
/// These are const fields, so callers embed the string at compile time, and changing a value needs
/// those callers rebuilt.
/// </summary>
public static class GPGSIds
		{
				public const string leaderboard_sniperleaderboard = "LEADERBOARD_ID_PLACEHOLDER";
				public const string achievement_hit_6_leg_shot = "ACHIEVEMENT_HIT_6_LEG_SHOT_ID_PLACEHOLDER";
				public const string achievement_hit_3_head_shot = "ACHIEVEMENT_HIT_3_HEAD_SHOT_ID_PLACEHOLDER";
				public const string achievement_kill_all_3_runaway_prisoners = "ACHIEVEMENT_KILL_ALL_3_ID_PLACEHOLDER";
				public const string achievement_kill_all_6_runaway_prisoners = "ACHIEVEMENT_KILL_ALL_6_ID_PLACEHOLDER";
				public const string achievement_hit_8_head_shot = "ACHIEVEMENT_HIT_8_HEAD_SHOT_ID_PLACEHOLDER";
				public const string achievement_kill_all_5_runaway_prisoners = "ACHIEVEMENT_KILL_ALL_5_ID_PLACEHOLDER";
		}
		
#region System

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// The three states an action can be in: not running, running or paused.
	/// </summary>
	public enum ActionState 
	{
		ActionNotRunning, ActionRun, ActionPause
	};

	/// <summary>
	/// Easing curve families. The direction (in, out or both) is kept apart in EaseType.
	/// </summary>
	public enum EaseActionType
	{
		EaseNone, 
		EaseNormal, 
		EaseCubic, 
		EaseExponential, 
		EaseElastic,
	}

	public  enum EaseType
	{
		EaseIn, EaseOut, EaseInOut
	};

	/// <summary>
	/// The names match Unity's three per-frame callbacks: FixedUpdate, Update and LateUpdate.
	/// </summary>
	public enum eActionUpdateMode
	{
		FixedUpdate,
			Update,
			LateUpdate
	}
	
	/// <summary>
	/// Picks between frame-dependent and frame-independent timing.
	/// </summary>
	public enum eActionTimeMode
	{
		FPSDependant,
			FPSIndependant
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// A result exposes its Status through getStatus.
	/// </summary>
	public interface Result
	{
		Status getStatus();
	}
	
	/// <summary>
	/// The constraint limits R to Result implementations, so onResult always receives something
	/// with a status.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R result);
	}

}

namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// Getters for a player's engagement and spending estimates, returned as floats and ints.
	/// </summary>
	public interface PlayerStats
	{
		float getAverageSessionLength();
		
		float getChurnProbability();
		
		int getDaysSinceLastPlayed();
		
		int getNumberOfPurchases();
		
		int getNumberOfSessions();
		
		float getSessionPercentile();
		
		float getSpendPercentile();
		
		float getSpendProbability();
		
		float getHighSpenderProbability();
		
		float getTotalSpendNext28Days();
	}

	public interface Stats
	{
		/// <summary>
		/// Takes an API client and a forceReload flag, and returns a pending result that is
		/// resolved later.
		/// </summary>
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
	}
	
	/// <summary>
	/// Extends Result, so a stats load carries both a status and the PlayerStats.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		PlayerStats getPlayerStats();
	}
}
#endregion
#region GoogleMobileAds
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate,
	}
	/// <summary>
	/// Seven fixed anchor points for placing an ad on screen.
	/// </summary>
	public enum AdPosition
	{
		Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center
	};
	
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	/// <summary>
	/// After LoadAd, this client raises either a failure event or a custom native template loaded
	/// event.
	/// </summary>
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
		
		void LoadAd(AdRequest request);
	}

	/// <summary>
	/// A banner is created either by anchor or by x,y, then loaded, shown, hidden and destroyed,
	/// and it reports its lifecycle through five events.
	/// </summary>
	public interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<EventArgs> OnAdOpening;
		
		event EventHandler<EventArgs> OnAdClosed;
		
		event EventHandler<EventArgs> OnAdLeavingApplication;
		
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		
		void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
		
		void LoadAd(AdRequest request);
		
		void ShowBannerView();
		
		void HideBannerView();
		
		void DestroyBannerView();
	}


	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		
		byte[] GetImageByteArray(string key);
		
		List<String> GetAvailableAssetNames();
		
		string GetText(string key);
		
		void PerformClick(string assetName);
		
		void RecordImpression();
	}

	/// <summary>
	/// IsLoaded lets a caller check for a ready ad before calling ShowInterstitial.
	/// </summary>
	public interface IInterstitialClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<EventArgs> OnAdOpening;
		
		event EventHandler<EventArgs> OnAdClosed;
		
		event EventHandler<EventArgs> OnAdLeavingApplication;
		
		void CreateInterstitialAd(string adUnitId);
		
		void LoadAd(AdRequest request);
		
		bool IsLoaded();
		
		void ShowInterstitial();
		
		void DestroyInterstitial();
	}
	
	public interface IMobileAdsClient
	{
		void Initialize(string appId);
	}
	
	/// <summary>
	/// Has the same create, load, show, hide and destroy shape as the banner client.
	/// </summary>
	public interface INativeExpressAdClient
	{
		event EventHandler<EventArgs> OnAdLoaded;
		
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<EventArgs> OnAdOpening;
		
		event EventHandler<EventArgs> OnAdClosed;
		
		event EventHandler<EventArgs> OnAdLeavingApplication;
		
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
		
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
		
		void LoadAd(AdRequest request);
		
		void ShowNativeExpressAdView();
		
		void HideNativeExpressAdView();
		
		void DestroyNativeExpressAdView();
	}
}
#endregion

#region GooglePlayGames
namespace GooglePlayGames
{
	
	/// <summary>
	/// Reports progress for an id as a double, and the callback receives a success flag.
	/// </summary>
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

	/// <summary>
	/// The setter methods configure what to request, and FetchTokens hands an int code to its
	/// callback.
	/// </summary>
	internal interface TokenClient
	{
		string GetEmail();

		string GetAuthCode();

		string GetIdToken();

		void Signout();

		void SetRequestAuthCode(bool flag, bool forceRefresh);

		void SetRequestEmail(bool flag);

		void SetRequestIdToken(bool flag);

		void SetWebClientId(string webClientId);

		void SetAccountName(string accountName);

		void AddOauthScopes(string[] scopes);

		void SetHidePopups(bool flag);

		bool NeedsToRun();

		void FetchTokens(Action<int> callback);
	}
	
	internal interface IClientImpl
	{
		Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
			BasicApi.PlayGamesClientConfiguration clientConfig);
		
		/// <summary>
		/// Takes a native API client pointer, and the callback gets a status code together with the
		/// stats.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);
		
		void SetGravityForPopups(IntPtr apiClient, BasicApi.Gravity gravity);
		
		TokenClient CreateTokenClient(bool reset);
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork,
		ReadNetworkOnly,
	};
	
	/// <summary>
	/// The numbers equal Android's view Gravity constants. For example, TOP|LEFT is 48|3 = 51.
	/// </summary>
	public enum Gravity
	{
		TOP = 48,
		
		BOTTOM = 80,
		
		LEFT = 3,
		
		RIGHT = 5,
		
		CENTER_HORIZONTAL = 1
	}
}

#endregion

/// <summary>
/// ABSOLUTE comes first, followed by a 3x3 grid of anchors ordered top to bottom, left to right.
/// </summary>
public enum eAdMobHelperBannerPosition
{
	ABSOLUTE,
	TOP_LEFT, TOP_CENTER, TOP_RIGHT,
	MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT,
	BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT
}

public enum eItemType 
{
	Item , Image , Text , Button , Toggle ,  Panel
};

public enum ePanelState
{
	Settled , Animating
}

public enum eMovementType
{
	Horizontal , Vertical , None
};

public enum ePosition
{
	Left ,Right , Centre
};

/// <summary>
/// Thief.FixedUpdate skips movement on Pause, and ThiefManager spawns thieves only on Play.
/// </summary>
public enum eGameState
{
	Play, Pause
};

public enum eSupportedLanguages
{
	English,
	Chinese,
	Spanish,
	German,
	Japanese
};
