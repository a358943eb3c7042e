/*
 * Describes a native ad loader client: LoadAd takes a request, and the result comes back through
 * the success or failure event.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{

    // Defines delegates to be run when the Native ad events occur.
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads an ad with the given request.
        void LoadAd(AdRequest request);

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
    }
}
