using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{

    // An interface for implementing NativeExpressAdView clients.
    internal interface INativeExpressAdClient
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

        // Create NativeExpresAd client instance with adUnitId, adSize and position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new AdRequest to the current NativeExpressAd view.
        void LoadAd(AdRequest request);

        // Shows the current NativeExpressAd view.
        void ShowNativeExpressAdView();

        // Hides the current NativeExpressAd view.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAd view.
        void DestroyNativeExpressAdView();
    }
}
