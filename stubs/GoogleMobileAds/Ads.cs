// Stand-in for the mobile ad plugin (GoogleMobileAds.Api): a plain stand-in of the ad service, called
// members only. A loaded interstitial shows as a trace line and is closed at once, which raises AdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string _adUnitId;
        bool _loaded;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId) { _adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { _loaded = true; }

        public bool IsLoaded() { return _loaded; }

        public void Show()
        {
            if (!_loaded) return;
            _loaded = false;
            Engine.Trace("ad", _adUnitId, "interstitial shown and closed");
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { _loaded = false; }
    }

    public class BannerView { }

    public class AdSize { }

    public interface IInAppPurchaseListener { }
}
