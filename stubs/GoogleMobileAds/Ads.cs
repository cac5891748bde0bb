// Stand-in for the mobile banner-ad service's API (GoogleMobileAds.Api). No network: each call
// prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        private readonly AdPosition position;
        /// <summary>
        /// adUnitId and size go unused here; the real view requests ads with them.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) { Console.WriteLine("ad: banner loaded at " + position); }
        public void Destroy() { Console.WriteLine("ad: banner destroyed"); }
    }
}
