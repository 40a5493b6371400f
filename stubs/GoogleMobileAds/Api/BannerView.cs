// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api.BannerView); nothing else.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable CS0067 // a load never fails here
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        private readonly string mAdUnitId;
        private bool mbLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            mAdUnitId = adUnitId;
        }

        /// <summary>
        /// Loads at once and always succeeds, unlike the SDK, which fetches an ad asynchronously
        /// and can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            mbLoaded = true;
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!mbLoaded)
                return;
            DeviceLog.Write("Ad: banner shown (" + mAdUnitId + ")");
        }

        public void Hide()
        {
            DeviceLog.Write("Ad: banner hidden (" + mAdUnitId + ")");
        }

        public void Destroy()
        {
            mbLoaded = false;
            DeviceLog.Write("Ad: banner destroyed (" + mAdUnitId + ")");
        }
    }
}
