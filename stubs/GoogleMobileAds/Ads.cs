// Stand-in of the Google Mobile Ads plug-in (not the plug-in): no network; loading marks an ad
// loaded at once, and showing, hiding or destroying is written to the engine stand-in's event log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width, Height;
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static readonly AdSize SmartBanner = new AdSize(0, 0);
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public abstract class AdBase
	{
		readonly string kind;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected AdBase(string kind, string adUnitId) { this.kind = kind + " " + adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Host.Event("ad " + kind + " loaded");
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		protected void Record(string what) { Host.Event("ad " + kind + " " + what); }
		protected void RaiseOpened() { if (AdOpened != null) AdOpened(this, EventArgs.Empty); }
	}

	public class BannerView : AdBase
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId) { }
		public void Show() { Record("show"); }
		public void Hide() { Record("hide"); }
	}

	public class InterstitialAd : AdBase
	{
		public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) { }
		public void Show() { Record("show"); RaiseOpened(); }
		public void Destroy() { Record("destroy"); }
	}
}
