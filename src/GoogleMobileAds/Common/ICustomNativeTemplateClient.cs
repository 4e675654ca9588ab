using System.Collections.Generic;

namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  // Represents a client interface as an delegate to listener for ad loader events.
  public interface ICustomNativeTemplateClient {
    // Gets the template id for this native template.
    string GetTemplateId();

    // Gets the image resource associated with this template, specific to the
    // given key.
    // Precondition: assetName must be a valid asset name from GetAvailableAssetNames.
    byte[] GetImageByteArray(string key);

    // Gets a list of available asset names.
    List<string> GetAvailableAssetNames();

    // Gets the text resource associated with this template, specific to the
    // given key.
    // Precondition: assetName must be a valid asset name from GetAvailableAssetNames.
    string GetText(string key);

    // Perforom ad click for the given asset key.
    void PerformClick(string assetName);

    // Records an impression to the GoogleMobileAd's servers as well as the advertiser's. Note,
    // this method should be called when the corresponding impression has actually occurred.
    void RecordImpression();
  }
}
