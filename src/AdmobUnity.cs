/*
 * Wraps the Google Mobile Ads interstitial and bottom-banner requests for a caller that creates
 * this plain object. CreateInterstitial must run before ShowInterstitial, because ShowInterstitial
 * uses the ad object that CreateInterstitial stores.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class AdmobUnity
{
    private static string admob_pub_id_interstitial = "ca-app-pub-0000000000000000/0000000000";   // Publisher ID ayarlanmalı
    private static string admob_pub_id_banner = "ca-app-pub-0000000000000000/1111111111";
    private InterstitialAd interstitial;
    private BannerView bannerView;

    string mDeviceId = "YOUR_TEST_DEVICE_ID";


    // Use this for initialization
    public void CreateInterstitial()
    {
        interstitial = new InterstitialAd(admob_pub_id_interstitial);
        // Each request is built with the stored test device id.
        AdRequest request = new AdRequest.Builder().AddTestDevice(mDeviceId).Build();
        interstitial.LoadAd(request);
    }
    public void ShowInterstitial()
    {                  
        // If the ad has not finished loading, nothing is shown and the call returns without
        // retrying.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void CreateBannerView()
    {
        // A standard-size banner is placed at the bottom of the screen and loaded immediately.
        bannerView = new BannerView(admob_pub_id_banner, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().AddTestDevice(mDeviceId).Build();
        bannerView.LoadAd(request);       
    } 
    
}
