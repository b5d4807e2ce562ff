using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface that defines base for 
    /// all loader clients (e.g. NativeExpressAdLoaderClient)
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns void, so success or failure is reported only through these events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary> Loads native ad. </summary>
        void LoadAd(AdRequest request);
    }
}
