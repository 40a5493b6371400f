// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api.CustomNativeEventArgs); nothing else.
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
    }
}
