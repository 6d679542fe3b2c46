// Stand-in for the Heyzap ad SDK. There is no ad network here: nothing is ever available, and each
// call prints what was asked.
using System;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool IsAvailable () => false;
		public static void Fetch () => Console.WriteLine ("heyzap: fetch interstitial");
		public static void Show () => Console.WriteLine ("heyzap: show interstitial");
	}
}
