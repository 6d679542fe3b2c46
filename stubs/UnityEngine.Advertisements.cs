// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here: no ad is ever
// ready, and each call prints what was asked.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady () => false;
		public static void Show () => Console.WriteLine ("unity ads: show");
	}
}
