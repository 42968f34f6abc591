// Stand-in for the Google Mobile Ads SDK's Api classes (not the real SDK): ads and requests that
// reach the ad network only through the client interfaces of src/GoogleMobileAds/Common.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Every ad talks only to AdNetworkClient, which never raises AdFailedToLoad. AdSize offers
    /// only SmartBanner and has no width or height, while the SDK's AdSize also has Banner,
    /// MediumRectangle and sizes built from a width and a height.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        readonly string name;
        AdSize(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        internal readonly List<string> testDevices = new List<string>(), keywords = new List<string>();
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        internal Gender? gender;
        internal DateTime? birthday;
        internal bool? childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
            public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.childDirected = tag; return this; }
            public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
            public AdRequest Build() => request;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    /// <summary>
    /// The events of an ad, raised when its client reports them.
    /// </summary>
    public abstract class AdEvents : IAdListener
    {
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        void IAdListener.FireAdLoaded() => AdLoaded?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdFailedToLoad(string message) => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        void IAdListener.FireAdOpened() => AdOpened?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosing() => AdClosing?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosed() => AdClosed?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdLeftApplication() => AdLeftApplication?.Invoke(this, EventArgs.Empty);
    }

    public class BannerView : AdEvents
    {
        readonly IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdNetworkClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);
        public void Show() => client.ShowBannerView();
        public void Hide() => client.HideBannerView();
        public void Destroy() => client.DestroyBannerView();
    }

    public class InterstitialAd : AdEvents
    {
        readonly IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = new AdNetworkClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) => client.LoadAd(request);
        public bool IsLoaded() => client.IsLoaded();
        public void Show() => client.ShowInterstitial();
    }
}
