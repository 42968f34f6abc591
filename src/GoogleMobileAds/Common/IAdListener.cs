namespace GoogleMobileAds.Common
{
    using System;
    using UnityEngine;

    /// <summary>
    /// AdListener interface.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received successfully.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opened an overlay that covers the screen.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close and return to the app.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad closed the overlay that covers the screen.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the app, for example, when a user clicks on an ad that
        /// launches a new app.
        /// </summary>
        /// <exception cref="System.Exception">Thrown if Google mobile ads module is not
        /// registered.</exception>
        void FireAdLeftApplication();
    }
}
