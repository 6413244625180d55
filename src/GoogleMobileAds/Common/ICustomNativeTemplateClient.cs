/*
 * Lets a custom native template ad report its template ID and asset names, give text and image
 * bytes by key, and record clicks and impressions.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Abstraction for an ICustomNativeTemplate client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
