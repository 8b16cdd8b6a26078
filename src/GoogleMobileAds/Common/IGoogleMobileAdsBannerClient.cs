using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner operations; CreateBannerView comes before LoadAd or show and hide calls.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner client.
        void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

        // Starts loading a banner ad.
        void LoadAd (AdRequest request);

        // Displays the banner view on the screen.
        void ShowBannerView ();

        // Hides the banner view from the screen.
        void HideBannerView ();

        // Destroys the banner view to release resources.
        void DestroyBannerView ();
    }
}
