// Stand-in for the StartApp ad SDK. There is no ad network here: each call prints what was asked.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd () => Console.WriteLine ("startapp: load ad");
		public static void showAd () => Console.WriteLine ("startapp: show ad");
	}
}
