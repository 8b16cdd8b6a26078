using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks an ad client raises to report load, open, close and leave events.
    /// </summary>
    internal interface IAdListener
    {
        // Called when an ad is received successfully.
        void FireAdLoaded ();

        // Called when an ad request failed.
        void FireAdFailedToLoad (string message);

        // Called when an ad received a click event.
        void FireAdOpened ();

        // Called when an ad is closing due to the user clicking on it.
        void FireAdClosing ();

        // Called when an ad is closed (likely, due to the user clicking on it).
        void FireAdClosed ();

        // Called when the user has left the app.
        void FireAdLeftApplication ();
    }
}
