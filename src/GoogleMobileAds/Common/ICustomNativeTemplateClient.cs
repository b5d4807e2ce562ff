using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom native template client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the mapped native template ID string.
        /// </summary>
        /// <returns>The native template ID string.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image bytes for an asset.
        /// </summary>
        /// <returns>The image byte array for asset name.</returns>
        /// <param name="key">Key for the image byte array.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets available asset names.
        /// </summary>
        /// <returns>List of available string asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets string value for an asset.
        /// </summary>
        /// <returns>String value for the asset name.</returns>
        /// <param name="key">Key for the string value.</param>
        string GetText(string key);

        /// <summary>
        /// Indicates a click for an asset.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records impression for an custom native ad.
        /// </summary>
        void RecordImpression();
    }
}
