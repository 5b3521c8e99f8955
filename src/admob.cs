/*
 * Wraps a single static Google Mobile Ads interstitial. requestInterstitial builds the ad,
 * attaches handlers and starts loading it, and displayInterstitial shows it only once loading has
 * finished. Until a request has been made, display does nothing.
 */
using UnityEngine;
using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Static wrapper around one interstitial ad; requestInterstitial destroys and replaces the
/// previous instance each time it is called.
/// </summary>
public class Admob : MonoBehaviour
{
    private static InterstitialAd interstitial = null;

    /// <summary>
    /// The handlers start as empty delegates, so each subscription below adds a non-null handler.
    /// </summary>
    private static EventHandler<EventArgs> HandleInterstitialLoaded = delegate { }; //インタースティシャルの読み込み完了時
    private static EventHandler<AdFailedToLoadEventArgs> HandleInterstitialFailedToLoad = delegate { }; //インタースティシャルの読み込み失敗時
    /// <summary>
    /// Closing the ad destroys it, so showing another ad needs a new request.
    /// </summary>
    private static EventHandler<EventArgs> HandleInterstitialClosed = delegate { interstitial.Destroy(); }; //インタースティシャルを閉じるとき
    private static EventHandler<EventArgs> HandleInterstitialLeftApplication = delegate { }; //アプリを離れるとき

    public static void requestInterstitial()
    {
        string interstitial_id = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(interstitial_id);
        // Handlers are attached before LoadAd so no load event is missed.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();
        request.TestDevices.Add("YOUR_TEST_DEVICE_ID_1");
        request.TestDevices.Add("YOUR_TEST_DEVICE_ID_2");
        interstitial.LoadAd(request);
    }

    public static void displayInterstitial()
    {
        // The null check covers calls made before any request.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

}
