/*
 * Shows a three-step intro popup on the first run only, then an interstitial ad. Start shows the
 * panel and requests the ad only when the "Popup" key is missing. NextPopup2 and NextPopup3 step
 * through the panels, and ClosePopup stores the key, hides the popup and shows the ad if it has
 * loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class Popup : MonoBehaviour
{
    public GameObject PopupPanel;

    public GameObject Popup1;
    public GameObject Popup2;
    public GameObject Popup3;

    private InterstitialAd interstitial;

    public void Start()
    {
        if (!PlayerPrefs.HasKey("Popup"))
        {
            PopupPanel.SetActive(true);
            RequestInterstitial();
        }
    }

    public void NextPopup2()
    {
        Popup1.SetActive(false);
        Popup2.SetActive(true);
    }

    public void NextPopup3()
    {
        Popup2.SetActive(false);
        Popup3.SetActive(true);
    }

    public void ClosePopup()
    {
        // HasKey checks only whether the key exists, so the stored value does not matter.
        PlayerPrefs.SetInt("Popup", 0);
        PlayerPrefs.Save();
        Popup3.SetActive(false);
        PopupPanel.SetActive(false);
        ShowAds();
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Only the closed handler does any work; the others are subscribed but empty.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // Closing the ad starts loading the next one straight away.
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void HandleOnAdLeftApplication(object sender, EventArgs args)
    {
    }

    private void ShowAds()
    {
        // A Show call is made only when loading has finished.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
