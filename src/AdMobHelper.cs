using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobHelper : MonoBehaviour
{
	/// <summary>
	/// Static so any script can reach the current ad.
	/// </summary>
	public static InterstitialAd interstitial;
	public static AdRequest request;

	void Start()
	{
		RequestNewAd();
	}

	/// <summary>
	/// Each call destroys the shared interstitial, replaces it with a new one and starts loading it.
	/// </summary>
	public static void RequestNewAd()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000"; //our ad unit id
		if (interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(adUnitId);

		// Create an empty ad request.
		request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
}
