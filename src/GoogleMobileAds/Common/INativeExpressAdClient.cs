/*
 * Internal contract for a native express ad view, shaped like the banner client. Its methods
 * create the view from an ad unit id, size and position, load a request, and show, hide or destroy
 * it.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// The INativeExpressAdClient interface.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;
        
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// The view's load, failure, open, close and leave-application changes are reported through
        /// the events above.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
