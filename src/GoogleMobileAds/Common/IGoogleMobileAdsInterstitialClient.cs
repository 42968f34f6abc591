namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client that communicates the method calls between C# and the underlying platform specific
    /// implementation.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether an interstitial is loaded.
        /// </summary>
        /// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void DestroyInterstitial();
    }
}
