/*
 * Manages an interstitial advert: requestInterstitial builds and loads a fresh ad,
 * checkInterstitial says whether one is still needed, showInterstitial displays it once loaded,
 * and its opening is reported to the LevelManager on the same GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GoogleMobileAds;
using GoogleMobileAds.Api;


public class AdGoogle : MonoBehaviour {

    public bool testMode = false;

    private InterstitialAd interstitial;

    private void requestBanner()
    {
        string adUnitId = "ca-app-pub-3940256099942544/6300978111";

        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    public bool checkInterstitial()
    {
        // True means no ad is ready: none requested yet or not loaded.
        if (interstitial == null) return true;
        if (interstitial.IsLoaded()) return false;
            else return true;
    }

    public void requestInterstitial()
    {
        string adUnitId = "";

        if (testMode)
            adUnitId = "ca-app-pub-3940256099942544/1033173712";
        else
            adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // Create an interstitial.
        Debug.Log("Загрузка баннера");
        // Each call destroys and replaces the previous instance, so the handler is attached to the new ad only.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdOpening += HandleOnAdOpened;

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void showInterstitial()
    {
        // Needs requestInterstitial to have run first; an ad that is not loaded is silently not
        // shown.
        if (interstitial.IsLoaded()) interstitial.Show();
    }

    public bool isInterstitialLoaded()
    {
        return interstitial.IsLoaded();
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        gameObject.GetComponent<LevelManager>().setGaAdClick();
    }
}
