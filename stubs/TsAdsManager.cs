// Stand-in for the ads and store-page service: each call prints one line saying what would be shown,
// and does nothing else.
using UnityEngine;

public static class TsAdsManager
{
    public static void ShowAdmobInterstitial() { MonoBehaviour.print("ad: interstitial"); }
    public static void ShowChartboost() { MonoBehaviour.print("ad: chartboost"); }
    public static void RateUs() { MonoBehaviour.print("store: rate us page"); }
}
