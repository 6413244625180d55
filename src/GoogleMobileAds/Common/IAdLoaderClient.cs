using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Mediates requests for native ads.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Event to handle when an ad has failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Event to handle when a ICustomNativeTemplate ad was received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
