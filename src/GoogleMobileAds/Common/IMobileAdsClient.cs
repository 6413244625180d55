/*
 * Declares setup operations for the whole SDK that run before any ad is requested: initializing
 * with an app ID, setting app volume and mute, and setting whether the app pauses in the
 * background on iOS.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for a MobileAds client. Exposes operations that should be done before requesting
    /// an Ad.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Google Mobile Ads SDK with the specified app ID.
        /// </summary>
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
