using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Loads one bottom banner when the scene starts; the other handlers only log.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    private BannerView bannerView;

    // Start is called before the first frame update
    void Start()
    {
        // Initialize runs before any BannerView is created.
        string appId = "ca-app-pub-0000000000000000~0000000000";
        MobileAds.Initialize(appId);

        // The banner is requested straight after Initialize, without waiting for initialization to
        // finish.
        RequestAdsBanner();
    }

    private void RequestAdsBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        // Create a smart banner at the bottom of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += HandleOnAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += HandleOnAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }

    // The banner outlives the scene unless destroyed, so a reloaded menu would stack another one.
    private void OnDestroy()
    {
        this.bannerView.Destroy();
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleOnAdLoaded");
    }

    /// <summary>
    /// A failed load is only dropped here; the banner is not requested again.
    /// </summary>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleOnAdOpened");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleOnAdClosed");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleOnAdLeavingApplication");
    }
}
