/*
 * Shows a banner ad at the bottom of the screen. Awake publishes the instance, and Start builds a
 * banner client with bannerAdUnitId and loads a request. destroy_banner removes the banner and
 * clears the reference, so a second call does nothing.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;
    public string bannerAdUnitId = "banner-ad-unit";
    private IBannerClient bannerView;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        RequestBanner();
    }

    public void RequestBanner()
    {
        bannerView = new BannerClient();
        bannerView.CreateBannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest());
    }

    public void destroy_banner()
    {
        if (bannerView != null)
        {
            bannerView.DestroyBannerView();
            bannerView = null;
        }
    }
}
