// Stands in for the types of the Google Mobile Ads SDK that the bundled interfaces in src/GoogleMobileAds/Common name;
// the SDK is an ad service and is not rebuilt.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
