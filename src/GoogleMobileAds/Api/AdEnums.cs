/*
 * Declares screen positions for ads, gender values, and the one native ad type for Google Mobile
 * Ads.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public enum Gender { Unknown, Male, Female }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
