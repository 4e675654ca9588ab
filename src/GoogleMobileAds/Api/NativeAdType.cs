/*
 * Lists native ad types; a custom template is the only one defined.
 */
namespace GoogleMobileAds.Api {
  public enum NativeAdType {
    CustomTemplate
  };
}
