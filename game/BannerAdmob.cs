/*
 * Creates a bottom smart banner through the Google Mobile Ads plugin and shows it, with each step
 * guarded by a one-shot flag in AppController. Awake builds and loads the banner only while
 * adMobCall is set, then clears it. Start shows it only while adMobShow is set, then clears it.
 * The event handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAdmob : MonoBehaviour
{


	private BannerView bannerView;

	void Awake()
	{
		if(AppController.adMobCall)
		{
			this.RequestBanner();
			AppController.adMobCall = false;
		}
	}
	// Use this for initialization
	void Start()
	{
		if(AppController.adMobShow)
		{
			// Show needs the bannerView that RequestBanner creates, which happens only in this
			// component's Awake when adMobCall was set.
			this.bannerView.Show();
			AppController.adMobShow = false;
		}
	}
	
	void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// SmartBanner sizes the ad to the screen width, and the handlers are attached before
		// LoadAd so the load result events reach them.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
		
		
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
				.AddKeyword("Games")
				.Build();
	}
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
}
