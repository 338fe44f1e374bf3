// Stand-in for the Chartboost plug-in's event hub (Chartboost's ad service is not reachable
// here): CBBinding raises these events.
using System;

namespace Chartboost
{
	public static class CBManager
	{
		public enum CBImpressionError { Internal, NoAdFound }

		public static event Action<string, CBImpressionError> didFailToLoadInterstitialEvent;
		public static event Action<string> didDismissInterstitialEvent;
		public static event Action<string> didCloseInterstitialEvent;
		public static event Action<string> didClickInterstitialEvent;
		public static event Action<string> didCacheInterstitialEvent;
		public static event Action<string> didShowInterstitialEvent;

		public static event Action<CBImpressionError> didFailToLoadMoreAppsEvent;
		public static event Action didDismissMoreAppsEvent;
		public static event Action didCloseMoreAppsEvent;
		public static event Action didClickMoreAppsEvent;
		public static event Action didCacheMoreAppsEvent;
		public static event Action didShowMoreAppsEvent;

		/// <summary>
		/// Only these two raisers exist, so the other events are never raised in this stub; the
		/// plug-in raises them from the ad service.
		/// </summary>
		internal static void CachedInterstitial(string location) { if (didCacheInterstitialEvent != null) didCacheInterstitialEvent(location); }
		internal static void ShowedInterstitial(string location) { if (didShowInterstitialEvent != null) didShowInterstitialEvent(location); }
	}
}
