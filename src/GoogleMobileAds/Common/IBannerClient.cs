using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // An interface for implementing Banner-view ad clients.
    internal interface IBannerClient
    {
        // Fires when an ad request finishes successfully.
        event EventHandler<EventArgs> OnAdLoaded;

        // Fires when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Fires when the ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Fires when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Fires when the ad click causes the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create Banner client instance with adUnitId, adSize and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new AdRequest to the current Banner view.
        void LoadAd(AdRequest request);

        // Shows the current banner view.
        void ShowBannerView();

        // Hides the current banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
