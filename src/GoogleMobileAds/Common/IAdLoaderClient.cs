using System;

namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  // Listener interface for ad loader events.
  public interface IAdLoaderClient {
    /// <summary>
    /// Subscribe before LoadAd; a handler added later misses events already raised.
    /// </summary>
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    // Requests an ad.
    void LoadAd(AdRequest request);
  }
}
