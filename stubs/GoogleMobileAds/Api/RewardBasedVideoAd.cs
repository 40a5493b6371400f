// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api.RewardBasedVideoAd); nothing else.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd _Instance;
        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new RewardBasedVideoAd();
                return _Instance;
            }
        }

        public event EventHandler<Reward> OnAdRewarded;

        private string mAdUnitId;
        private bool mbLoaded;

        private RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            mAdUnitId = adUnitId;
            mbLoaded = true;
        }

        public bool IsLoaded()
        {
            return mbLoaded;
        }

        public void Show()
        {
            if (!mbLoaded)
                return;
            mbLoaded = false;
            DeviceLog.Write("Ad: rewarded video shown (" + mAdUnitId + ")");
            // Pays a fixed reward at once; the SDK pays the ad unit's own reward after the video
            // is watched.
            if (OnAdRewarded != null)
                OnAdRewarded(this, new Reward { Type = "Bullets", Amount = 5 });
        }
    }
}
