using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests an interstitial when started and shows it on the first frame it reports loaded, at most
/// once per instance.
/// </summary>
public class InterstitialAdmob : MonoBehaviour
{
	private InterstitialAd interstitial;

	private bool AdmobShow = true;
	
	void Awake()
	{

	}
	
	// Use this for initialization
	void Start()
	{
		// Each start makes a fresh request, so every scene holding this component loads its own
		// ad.
		this.RequestInterstitial();
	}

	void Update()
	{
		// Loading is asynchronous, so readiness is polled each frame. After a failed load the poll
		// keeps running without a new request.
		if(AdmobShow && interstitial.IsLoaded())
		{
			ShowInterstitial();
			AdmobShow = false;
		}
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Targeting keyword and gender sent with the interstitial request.
		return new AdRequest.Builder()
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.Build();
	}

	void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";


		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());

	}
	
	
	
	private void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
			
		}
	}
	
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	// Raised when an interstitial ad request failed.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
		
	
	}
	
	// Raised when an interstitial ad is closed.
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");

	}

	// Raised when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
