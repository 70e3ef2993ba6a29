using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by string key. GetAvailableAssetNames lists the names of the assets the
    /// ad has, and GetText, GetImageByteArray and PerformClick each take a key or asset name.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the template string ID of adUnit.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Returns a byte array representation of the image to start uploading image from.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the ad's available assets.
        /// </summary>
        /// <returns>The available assets.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the ad's text asset.
        /// </summary>
        /// <returns>The text value in CustomNativeAd.</returns>
        string GetText(string key);

        /// <summary>
        /// Performs the click.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }
}
