/*
 * Stand-in for the Google Mobile Ads plugin's types that the ads interfaces name: empty, since
 * no ads service is reached and nothing calls a member of them.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
