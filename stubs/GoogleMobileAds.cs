// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), an ad service: no ad is fetched. A load
// delivers a blank ad at once; showing an interstitial or destroying a banner only prints so.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new AdRequest(); }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected bool loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void Opened()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void Destroy() => Console.WriteLine("Banner destroyed");
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial ad shown");
            Opened();
        }
    }
}
