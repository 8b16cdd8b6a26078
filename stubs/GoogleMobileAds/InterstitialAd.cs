// Plain stand-in for the Google Mobile Ads plugin: no ad network, so a request loads at once
// and showing an ad prints a line and uses it up.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new StandInInterstitialClient();

		public InterstitialAd(string adUnitId)
		{
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	// Only the banner interface names it.
	public class AdSize { }
}

namespace GoogleMobileAds.Common
{
	internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		bool loaded;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(GoogleMobileAds.Api.AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void DestroyInterstitial() { loaded = false; }

		public void ShowInterstitial()
		{
			System.Console.WriteLine("Interstitial ad " + adUnitId + " shown");
			loaded = false;
		}
	}
}
