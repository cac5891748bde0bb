// Stand-in for the interstitial-ad service's API (ChartboostSDK). No network: each call prints one
// line.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");
        private readonly string name;
        private CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Console.WriteLine("ad: interstitial " + location + " cached"); }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("ad: interstitial " + location + " shown"); }
    }
}
