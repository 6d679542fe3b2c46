// Stand-in for the AdMob plugin (namespace admob). There is no ad network here: no interstitial is
// ever ready, and each call prints what was asked.
using System;

namespace admob
{
	public enum AdSize { Banner, MediumRectangle, IABBanner }

	public enum AdPosition { TOP_RIGHT, TOP_CENTER, BOTTOM_RIGHT }

	public class Admob
	{
		static readonly Admob instance = new Admob ();
		public static Admob Instance () => instance;

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) =>
			Console.WriteLine ($"admob: banner {size} {position} {instanceName}");
		public void removeBanner (string instanceName) => Console.WriteLine ($"admob: remove banner {instanceName}");
		public bool isInterstitialReady () => false;
		public void loadInterstitial () => Console.WriteLine ("admob: load interstitial");
		public void showInterstitial () => Console.WriteLine ("admob: show interstitial");
	}
}
