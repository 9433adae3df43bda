// A plain stand-in for the Google Mobile Ads plug-in, not the plug-in itself: there is no ad network
// here, so every load fails and no ad is ever ready; a banner only says when it is shown and destroyed.
using System;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top }
	public enum Gender { Male }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice(string device) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	// What a banner and an interstitial share.
	public class AdView {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public void LoadAd(AdRequest request) {
			if (AdFailedToLoad != null)
				AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no ad network in this stand-in" });
		}
	}

	public class BannerView : AdView {
		AdPosition position;
		bool shown;
		public BannerView(string id, AdSize size, AdPosition position) { this.position = position; }
		public void Show() {
			if (!shown)
				Console.WriteLine("ad banner shown at the " + position);
			shown = true;
		}
		public void Destroy() { Console.WriteLine("ad banner destroyed"); }
	}

	public class InterstitialAd : AdView {
		public InterstitialAd(string id) { }
		public bool IsLoaded() => false;
		public void Show() { }
	}
}
