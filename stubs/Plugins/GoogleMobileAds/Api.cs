// Stand-in for the Google Mobile Ads (AdMob) plug-in (AdMob's ad service is not reachable here):
// a load succeeds at once, and showing an ad prints it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			readonly List<string> testDevices = new List<string>();

			public Builder AddTestDevice(string deviceId)
			{
				testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			// A load succeeds at once and raises AdLoaded inside the call; AdMob loads over the
			// network later and may raise AdFailedToLoad instead, which this stub never raises.
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("[AdMob] interstitial shown: " + adUnitId);
			if (AdOpened != null) AdOpened(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; }
	}

	public class BannerView
	{
		readonly string adUnitId;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		/// <summary>A banner shows as soon as it loads.</summary>
		public void LoadAd(AdRequest request)
		{
			Debug.Log("[AdMob] banner loaded and shown: " + adUnitId);
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		public void Show() { Debug.Log("[AdMob] banner shown"); }
		public void Hide() { Debug.Log("[AdMob] banner hidden"); }
		public void Destroy() { }
	}
}
