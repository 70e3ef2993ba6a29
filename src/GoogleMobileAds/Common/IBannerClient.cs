using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for iOS GADBannerView and Android AdView.
    /// </summary>
    public interface IBannerClient
    {
        /// <summary>
        /// Raised when an ad is successfully loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised when an ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when an ad opens an overlay that covers the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Raised when an ad is closed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when the user is about to return to the application after clicking on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a new banner view.
        /// </summary>
        /// <param name="adUnitId">The AdMob ad unit ID.</param>
        /// <param name="adSize">The size of the banner. Cannot be <c>smart banner</c>.</param>
        /// <param name="position">The position of the banner ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a new banner view at a custom position.
        /// </summary>
        /// <param name="adUnitId">The AdMob ad unit ID.</param>
        /// <param name="adSize">The size of the banner. Cannot be <c>smart banner</c>.</param>
        /// <param name="x">The horizontal position of the banner view.</param>
        /// <param name="y">The vertical position of the banner view.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads a new ad to be displayed by the banner view.
        /// </summary>
        /// <param name="request">The request to load an ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
