using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Gives access to one custom template ad. Its assets are looked up by string key, and text and
    /// image data come from separate calls.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns ad's template ID.
        string GetTemplateId();

        // Get image byte[] that contains date related to image asset.
        byte[] GetImageByteArray(string key);

        // Get list of currently available assets.
        List<string> GetAvailableAssetNames();

        // Return native template asset string that occurs relative to key.
        string GetText(string key);

        // Stimulate a click.
        void PerformClick(string assetName);

        // Record an impression.
        void RecordImpression();
    }
}
