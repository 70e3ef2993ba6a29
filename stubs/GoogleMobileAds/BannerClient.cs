// Stand-in for the ad network's banner (the network is not rebuilt): prints when a banner is
// created, loaded and destroyed.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public class BannerClient : IBannerClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Handlers added to this event and the next three are dropped and never run, whereas the
        /// real client keeps and raises them.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<EventArgs> OnAdOpening { add { } remove { } }
        public event EventHandler<EventArgs> OnAdClosed { add { } remove { } }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            Console.WriteLine($"banner created: {adUnitId} at {position}");

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) =>
            Console.WriteLine($"banner created: {adUnitId} at {x},{y}");

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBannerView() => Console.WriteLine("banner shown");
        public void HideBannerView() => Console.WriteLine("banner hidden");
        public void DestroyBannerView() => Console.WriteLine("banner destroyed");
    }
}
