using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// These callbacks fire from the native ad client for each stage of an ad's lifecycle.
    /// </summary>
    internal interface IAdListener {
        // Ad event fired when the ad is loaded.
        void FireAdLoaded();

        // Ad event fired when the ad has failed to load.
        void FireAdFailedToLoad(string message);

        // Ad event fired when the ad is opened.
        void FireAdOpened();

        // Ad event fired when the ad is closing.
        void FireAdClosing();

        // Ad event fired when the ad is closed.
        void FireAdClosed();

        // Ad event fired when the ad is about to open another app.
        void FireAdLeftApplication();
    }
}
