// Stand-in for the Chartboost plug-in's native binding (Chartboost's ad service is not reachable
// here): an interstitial is cached at once and shown by printing it.
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature) { Debug.Log("[Chartboost] init " + appId); }
		public static void pause(bool paused) { }

		public static void destroy() { cached.Clear(); }

		public static void cacheInterstitial(string location)
		{
			cached.Add(location);
			Debug.Log("[Chartboost] interstitial cached at " + location);
			CBManager.CachedInterstitial(location);
		}

		public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

		public static void showInterstitial(string location)
		{
			if (!cached.Remove(location)) return;
			Debug.Log("[Chartboost] interstitial shown at " + location);
			CBManager.ShowedInterstitial(location);
		}

		public static bool isImpressionVisible() { return false; }
		public static bool onBackPressed() { return false; }
	}
}
