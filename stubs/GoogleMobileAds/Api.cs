// Stand-in for the mobile ads plug-in's request and event types that the client interfaces
// under src/GoogleMobileAds/Common name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
