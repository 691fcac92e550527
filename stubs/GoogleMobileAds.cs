// Stand-in for Google's mobile ads plug-in (GoogleMobileAds.Api), which cannot be had here, and
// there is no ad server: a load answers at once, loaded for an ad unit id that is set and failed
// for an empty one; Show prints what a player would see.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public readonly List<string> Keywords = new List<string>();
		public Gender Gender;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
			public AdRequest Build() => request;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	/// <summary>What a banner and an interstitial share: the load, the show and the six events.</summary>
	public class Ad
	{
		readonly string adUnitId, kind;
		bool loaded;
#pragma warning disable CS0067 // closing and leaving the app need a player's tap on the ad
		public event EventHandler AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
#pragma warning restore CS0067
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad(string adUnitId, string kind) { this.adUnitId = adUnitId; this.kind = kind; }

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded) AdLoaded?.Invoke(this, EventArgs.Empty);
			else AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Console.WriteLine(kind + " shown");
			AdOpened?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId, "banner") { }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId, "interstitial") { }
	}
}
