using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // An interface for clients that make Custom ad requests.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the ID defined by the custom native template ad.
        string GetTemplateId();

        // Returns a byte array for a given key.
        byte[] GetImageByteArray(string key);

        // Returns the names of all available assets.
        List<string> GetAvailableAssetNames();

        // Returns the text for a given key.
        string GetText(string key);

        // Records a given click event.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
