// Stand-in for the Google Mobile Ads plug-in: interstitials and banners that load half a second after they are
// asked (or fail while failLoads is set), show at once and report each step to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				// The device id is ignored here; the plug-in's builder records it on the request.
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class InterstitialAd
	{
		public static bool failLoads;

		private bool loaded;

		private bool destroyed;

		public event EventHandler<EventArgs> OnAdLoaded;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public event EventHandler<EventArgs> OnAdOpening;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Later(0.5f, delegate
			{
				if (this.destroyed)
				{
					return;
				}
				if (InterstitialAd.failLoads)
				{
					Debug.Log("[AdMob] interstitial failed to load");
					if (this.OnAdFailedToLoad != null)
					{
						this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
					}
					return;
				}
				this.loaded = true;
				if (this.OnAdLoaded != null)
				{
					this.OnAdLoaded(this, EventArgs.Empty);
				}
			});
		}

		public bool IsLoaded()
		{
			return this.loaded && !this.destroyed;
		}

		public void Show()
		{
			if (!this.IsLoaded())
			{
				Debug.Log("[AdMob] interstitial not ready");
				return;
			}
			this.loaded = false;
			Debug.Log("[AdMob] interstitial shown");
			if (this.OnAdOpening != null)
			{
				this.OnAdOpening(this, EventArgs.Empty);
			}
			if (this.OnAdClosed != null)
			{
				// Closed fires right after Opening in this stub; with the plug-in it comes only
				// when the user dismisses the ad.
				this.OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy()
		{
			this.destroyed = true;
		}
	}

	public class BannerView
	{
		private readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("[AdMob] banner loaded at " + this.position);
		}

		public void Show()
		{
			Debug.Log("[AdMob] banner shown");
		}

		public void Hide()
		{
			Debug.Log("[AdMob] banner hidden");
		}

		public void Destroy()
		{
			Debug.Log("[AdMob] banner destroyed");
		}
	}
}

namespace GoogleMobileAds.iOS
{
	internal static class Externs
	{
	}
}
