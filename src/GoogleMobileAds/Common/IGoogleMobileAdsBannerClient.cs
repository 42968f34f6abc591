namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client that communicates the method calls between C# and the underlying platform specific
    /// implementation.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a GoogleMobileAds.Api.BannerView object.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position.</param>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void DestroyBannerView();
    }
}
