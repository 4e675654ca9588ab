/*
 * Lists the gender values for Google Mobile Ads, with Unknown first.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum Gender {
    Unknown,
    Male,
    Female
  }
}
