/*
 * Internal contract for a platform banner client: it builds a view from ad unit id, size and
 * position, loads requests into it, shows, hides and destroys it, and raises five lifecycle
 * events.
 */
using System;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// The view is created with its size and position.
        /// </summary>
        void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

        void LoadAd(Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
