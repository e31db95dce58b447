/*
 * Internal contract for an ad loader client: LoadAd takes a request, and two events report custom
 * native template ads or load failures.
 */
using System;

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(Api.AdRequest request);
    }
}
