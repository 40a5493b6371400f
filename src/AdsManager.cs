/*
 * Loads an interstitial at Start and shows it when OnButtonClick receives a button whose
 * GameObject is named "FullAds".
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    private BannerView Banner;
    private InterstitialAd FullAds;
    void Start()
    {
        Instance = this;
        LoadFull();
    }
    public void LoadFull()
    {
        string id = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";
        FullAds = new InterstitialAd(id);
        AdRequest request = new AdRequest.Builder().Build();
        FullAds.LoadAd(request);
    }

    public void OnButtonClick(Button _ButtonName)
    {
        if (_ButtonName.name == "FullAds")
        {
            CallFullADs();
        }
    }

    private void CallFullADs()
    {
        // Both branches request a fresh interstitial, so the next click has a new ad loading even
        // when this one was not ready.
        if (FullAds.IsLoaded())
        {
            FullAds.Show();
            LoadFull();
        }
        else
        {
            LoadFull();
        }
    }
}
