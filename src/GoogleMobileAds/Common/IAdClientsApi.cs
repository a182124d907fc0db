using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// This is the platform-specific banner implementation; the view is created before it is
    /// loaded, shown or hidden.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a banner ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }

    /// <summary>
    /// This is the platform-specific interstitial implementation; call IsLoaded before
    /// ShowInterstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad.
        void LoadAd(AdRequest request);

        // Returns true if the interstitial ad has loaded.
        Boolean IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();

        // Sets the in-app purchase parameters.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
