// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api.InterstitialAd); nothing else.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string mAdUnitId;
        private bool mbLoaded;

        public InterstitialAd(string adUnitId)
        {
            mAdUnitId = adUnitId;
        }

        /// <summary>
        /// Loaded at once with no fetch, unlike the SDK, which loads asynchronously and can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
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
            DeviceLog.Write("Ad: interstitial shown (" + mAdUnitId + ")");
        }

        public void Destroy()
        {
            mbLoaded = false;
            DeviceLog.Write("Ad: interstitial destroyed (" + mAdUnitId + ")");
        }
    }
}
