/*
 * Wraps AdMob banner, interstitial and rewarded video ads behind a lazily created singleton.
 * StartUp copies the saved ads flag into Common.AdsEnabled. Initialize must run once before any
 * Show call does anything, and it creates and loads all three ad types only when the saved flag
 * allows ads. Interstitials are rate limited by a call counter, and rewarded views report their
 * amount through a stored callback. RemoveAds hides the banner or, when permanent, saves the
 * opt-out and destroys the banner and interstitial.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class CAdmobHelper : MonoBehaviour
{	
	public void StartUp()
	{
		Common.AdsEnabled = PlayerPrefs.GetInt(Common.ShouldShowAds, 1) == 1;
	}

	private static CAdmobHelper _Instance;
	/// <summary>
	/// The first access creates a GameObject holding this component and marks it DontDestroyOnLoad,
	/// so the same helper survives scene changes.
	/// </summary>
	public static CAdmobHelper Instance
	{
		get
		{
			if (_Instance == null)
			{
				GameObject tInstanceGO = new GameObject();
				tInstanceGO.name = "CAdmobHelper";
				_Instance = tInstanceGO.AddComponent<CAdmobHelper>();
				GameObject.DontDestroyOnLoad(tInstanceGO);
			}
			return _Instance;
		}
	}

	static private string BannerAdsId		= "YOUR_BANNER_AD_UNIT_ID";
	static private string IntestetialAdsId	= "YOUR_INTERSTITIAL_AD_UNIT_ID_2";
	static private string RewardedVideoAdsId = "YOUR_REWARDED_AD_UNIT_ID";
	/// <summary>
	/// Number of ShowInterstitialAds calls with a loaded ad that must pass before one is actually
	/// shown.
	/// </summary>
	static private int IntestetialFrequency = 10;
	private int IntestetialCount = 0;
	
	private bool mbShowAds 		  = false;
	private bool mbInitialized	  = false;
	private bool mbBannerShown 	  = false;


	private Action<int> mRewardCallback;

	private BannerView mBannerView;
	private InterstitialAd mInterstitial;
	private RewardBasedVideoAd mRewardedVideo;
	
	public void Initialize()
	{
		if (mbInitialized)
			return;

		// A missing key counts as 1, so ads stay on until RemoveAds(true) stores 0.
		mbShowAds = PlayerPrefs.GetInt(Common.ShouldShowAds, 1) == 1;

		if (mbShowAds)
		{
			// Create a 320x50 banner at the top of the screen.
			mBannerView = new BannerView(BannerAdsId, AdSize.Banner, AdPosition.Top);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().
				AddTestDevice ("SIMULATOR").
					Build();		
			
			// Register for ad events.
			mBannerView.OnAdLoaded += HandleOnAdLoaded;
			mBannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;

			// Load a banner ad.
			mBannerView.LoadAd(request);
			
			// Initialize an InterstitialAd.
			mInterstitial = new InterstitialAd(IntestetialAdsId);
			AdRequest intRequest = new AdRequest.Builder().
				AddTestDevice ("SIMULATOR").
					Build();
			// Load the interstitial with the request.
			mInterstitial.LoadAd(intRequest);
			
			// Get singleton reward based video ad reference.
			this.mRewardedVideo = RewardBasedVideoAd.Instance;
			
			this.LoadVideoAds ();

			// Called when the user should be rewarded.
			this.mRewardedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

		}

		// Set even when ads are off, so later calls return early and never create the ads.
		mbInitialized = true;
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		// The reward amount is truncated toward zero, so 2.9 becomes 2.
		int intAmount = (int)args.Amount;

		if (mRewardCallback != null) {
			mRewardCallback(intAmount);
		}
		
	}

	public void ShowBannerAds(eAdMobHelperBannerPosition tPos = eAdMobHelperBannerPosition.TOP_CENTER)
	{

		if(!Common.AdsEnabled)
			return;

		if (!mbInitialized)
			return;

		if (     mbShowAds == true 
			&& mBannerView != null
			&& mbBannerShown == false)
		{
			mbBannerShown = true;
			mBannerView.Show ();
		}
	}
	
	public void ShowInterstitialAds()
	{

		if(!Common.AdsEnabled)
			return;

		if (!mbInitialized)
			return;

		if (     mbShowAds == true 
			&& mInterstitial != null)
		{
			// With frequency 10 and an ad loaded, calls one to ten only raise the count from 0 to
			// 10, and the eleventh call shows the ad and resets the count. An unloaded ad triggers
			// a new request without counting.
			if (this.mInterstitial.IsLoaded() && this.IntestetialCount >= IntestetialFrequency)
			{
				mInterstitial.Show	 ();
				this.IntestetialCount = 0;
			}
			else if(!mInterstitial.IsLoaded())
			{
				AdRequest intRequest = new AdRequest.Builder().
					AddTestDevice ("SIMULATOR").
						Build();
				// Load the interstitial with the request.
				mInterstitial.LoadAd(intRequest);
			}else if(IntestetialCount <IntestetialFrequency){
				IntestetialCount++;
			}
		}
	}

	public void ShowRewardedAd(Action<int> callback)
	{
		// The callback is stored before the checks, so it stays registered even when nothing is
		// shown or the video is still loading.
		this.mRewardCallback = callback;

        if (!Common.AdsEnabled)
			return;

		if (!mbInitialized)
			return;

		if (mbShowAds == true 
				&& mRewardedVideo != null) {
			if (mRewardedVideo.IsLoaded ()) {
				mRewardedVideo.Show ();
			}
			else if(!mRewardedVideo.IsLoaded())
			{
				AdRequest request = new AdRequest.Builder().
					AddTestDevice ("SIMULATOR").
						Build();
                mRewardedVideo.LoadAd(request, RewardedVideoAdsId);

            }
				
			}

	}

	public void RemoveAds(bool pPermanently = false)
	{
		if (pPermanently)
		{
			Common.AdsEnabled = false;
			PlayerPrefs.SetInt(Common.ShouldShowAds, 0);
		}

		// The permanent opt-out above is saved even before Initialize has run.
		if (!mbInitialized)
			return;

		// Clearing this lets ShowBannerAds show the banner again after a temporary hide.
		mbBannerShown = false;
				
		if (pPermanently)
		{
			if (mBannerView != null)
				mBannerView.Destroy();
			if (mInterstitial != null)
				mInterstitial.Destroy();
		}
		else if (mBannerView != null)
		{
			mBannerView.Hide ();
		}
	}
	
	
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public bool isLoaded()
	{
		return mRewardedVideo.IsLoaded ();
	}

    public void LoadVideoAds()
    {
        AdRequest request = new AdRequest.Builder().
               AddTestDevice("SIMULATOR").
               Build();
        mRewardedVideo.LoadAd(request, RewardedVideoAdsId);
    }
}
