namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for mobile ads.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Google Mobile Ads.
        /// </summary>
        /// <param name="appId">The AdMob app ID.</param>
        void Initialize(string appId);

        /// <summary>
        /// Sets the application's volume.
        /// </summary>
        /// <param name="volume">Application volume.</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets the application's muted state.
        /// </summary>
        /// <param name="muted">If set to <c>true</c> the application is muted.</param>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether the iOS SDK pauses video ads when it receives an
        /// UIApplicationWillResignActiveNotification.
        /// </summary>
        /// <param name="pause">If set to <c>true</c> pause.</param>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
