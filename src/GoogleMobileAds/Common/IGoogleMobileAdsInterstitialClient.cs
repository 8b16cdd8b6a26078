using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform interstitial operations; ShowInterstitial applies once IsLoaded returns true.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad container.
        void CreateInterstitialAd (string adUnitId);

        // Sends an ad request.
        void LoadAd (AdRequest request);

        // Returns true if the interstitial ad finished loading.
        bool IsLoaded ();

        // Shows the interstitial ad.
        void ShowInterstitial ();

        // Destroys the interstitial ad.
        void DestroyInterstitial ();
    }
}
