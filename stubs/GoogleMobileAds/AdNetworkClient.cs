// Stand-in for the ad network (not a real ad service): every load succeeds, requests and changes
// are printed, and a shown interstitial is opened and then closed as a player closing it would.
using System.Linq;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds
{
    /// <summary>
    /// Every LoadAd reports a load at once, and ShowInterstitial raises opened, closing and closed
    /// within the same call. The SDK's platform clients instead fetch ads over the network, can
    /// fail to load, and report these events as the player acts.
    /// </summary>
    internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        readonly IAdListener listener;
        string ad;
        bool loaded;
        bool? shown;

        public AdNetworkClient(IAdListener listener) { this.listener = listener; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => ad = "banner " + adUnitId + " " + adSize + " at " + position;

        public void CreateInterstitialAd(string adUnitId) => ad = "interstitial " + adUnitId;

        public void LoadAd(AdRequest request)
        {
            Debug.Log("ad network: " + ad + " requested; test devices " + string.Join(",", request.testDevices)
                + "; keywords " + string.Join(",", request.keywords) + "; gender " + request.gender
                + "; birthday " + request.birthday?.ToString("yyyy-MM-dd") + "; child-directed " + request.childDirected
                + "; extras " + string.Join(",", request.extras.Select(e => e.Key + "=" + e.Value)));
            loaded = true;
            listener.FireAdLoaded();
        }

        public void ShowBannerView() => SetShown(true);

        public void HideBannerView() => SetShown(false);

        void SetShown(bool value)
        {
            if (shown != value) Debug.Log("ad network: banner " + (value ? "shown" : "hidden"));
            shown = value;
        }

        public void DestroyBannerView()
        {
            Debug.Log("ad network: banner destroyed");
            shown = null;
        }

        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("ad network: interstitial opened");
            listener.FireAdOpened();
            listener.FireAdClosing();
            Debug.Log("ad network: interstitial closed");
            listener.FireAdClosed();
        }

        public void DestroyInterstitial() => loaded = false;
    }
}
