/*
 * Wraps the Chartboost plugin in one MonoBehaviour: while enabled it subscribes handlers to the
 * plugin's interstitial and more-apps events, it initialises and tears down the plugin with the
 * component's enable and disable cycle, and it offers load, availability and show calls for the
 * Default location. instertitialstatus is the shared state. LoadInstertitial moves it to loading,
 * the cache and load-failure callbacks move it to loaded or error, and show, close and dismiss
 * return it to none. Start must have found the GlobalData object before any method that logs
 * through GALogEvent runs.
 */
using UnityEngine;

public class myChartBoost : MonoBehaviour {

	/// <summary>
	/// Values held by instertitialstatus; compare against these names rather than the raw numbers.
	/// </summary>
	public const int StatusNone         = 0;
	public const int StatusLoading      = 1;
	public const int StatusLoaded       = 2;
	public const int StatusErrorLoading = 3;

	/// <summary>
	/// Written by LoadInstertitial, ShowInstertitial and the interstitial callbacks; public so it
	/// can be read from outside to see whether a requested interstitial has cached or failed.
	/// </summary>
	public int instertitialstatus;

	private GlobalDataBehaviour globaldata;

	// Use this for initialization
	void Start () {	
		// Fetched once; every GALogEvent call below depends on a GameObject named GlobalData that
		// carries GlobalDataBehaviour.
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
	}

	void OnEnable() {
		// Reset on every enable so a status left over from before a disable does not carry into
		// the new plugin session.
		instertitialstatus = StatusNone;
		// Listen to all impression-related events
		Chartboost.CBManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
		Chartboost.CBManager.didDismissInterstitialEvent += didDismissInterstitialEvent;
		Chartboost.CBManager.didCloseInterstitialEvent += didCloseInterstitialEvent;
		Chartboost.CBManager.didClickInterstitialEvent += didClickInterstitialEvent;
		Chartboost.CBManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Chartboost.CBManager.didShowInterstitialEvent += didShowInterstitialEvent;

		Chartboost.CBManager.didFailToLoadMoreAppsEvent += didFailToLoadMoreAppsEvent;
		Chartboost.CBManager.didDismissMoreAppsEvent += didDismissMoreAppsEvent;
		Chartboost.CBManager.didCloseMoreAppsEvent += didCloseMoreAppsEvent;
		Chartboost.CBManager.didClickMoreAppsEvent += didClickMoreAppsEvent;
		Chartboost.CBManager.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		Chartboost.CBManager.didShowMoreAppsEvent += didShowMoreAppsEvent;
		
		// Initialize the Chartboost plugin
		Chartboost.CBBinding.init("CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE");
	}
	
	void OnApplicationPause(bool paused) {
		// Inform Chartboost when app is paused or resumed
		Chartboost.CBBinding.pause(paused);
	}
	
	/// <summary>
	/// Must remove exactly the handlers added in OnEnable; a handler left out here would be
	/// subscribed twice after the next enable and would fire twice per event.
	/// </summary>
	void OnDisable() {
		// Remove event handlers
		Chartboost.CBManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
		Chartboost.CBManager.didDismissInterstitialEvent -= didDismissInterstitialEvent;
		Chartboost.CBManager.didCloseInterstitialEvent -= didCloseInterstitialEvent;
		Chartboost.CBManager.didClickInterstitialEvent -= didClickInterstitialEvent;
		Chartboost.CBManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Chartboost.CBManager.didShowInterstitialEvent -= didShowInterstitialEvent;
		
		Chartboost.CBManager.didFailToLoadMoreAppsEvent -= didFailToLoadMoreAppsEvent;
		Chartboost.CBManager.didDismissMoreAppsEvent -= didDismissMoreAppsEvent;
		Chartboost.CBManager.didCloseMoreAppsEvent -= didCloseMoreAppsEvent;
		Chartboost.CBManager.didClickMoreAppsEvent -= didClickMoreAppsEvent;
		Chartboost.CBManager.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
		Chartboost.CBManager.didShowMoreAppsEvent -= didShowMoreAppsEvent;
		
		// Notify the plugin to release internal memory, etc. when destroyed (used for porting other frameworks)
		Chartboost.CBBinding.destroy();
	}
	
	void didFailToLoadInterstitialEvent(string location, Chartboost.CBManager.CBImpressionError error) { 
		Debug.Log(string.Format("didFailToLoadInterstitialEvent: {0} at location {1}", error, location));
		// The error status lets a caller stop waiting for a cache that will not arrive; calling
		// LoadInstertitial again retries.
		instertitialstatus = StatusErrorLoading;
	}
	
	void didDismissInterstitialEvent(string location) { 
		Debug.Log("didCloseInterstitialEvent: " + location);
		instertitialstatus = StatusNone;
	}
	
	void didCloseInterstitialEvent(string location) { 
		Debug.Log("didCloseInterstitialEvent: " + location);
		globaldata.GALogEvent("Ads", "CharBoost", "Did Close Instertitial", 2);
		instertitialstatus = StatusNone;
	}
	
	void didClickInterstitialEvent(string location) { 
		Debug.Log("didClickInterstitialEvent: " + location);
	}
	
	void didCacheInterstitialEvent(string location) { 
		Debug.Log("didCacheInterstitialEvent: " + location);
		// Only this callback reports success of the cacheInterstitial request made in
		// LoadInstertitial.
		instertitialstatus = StatusLoaded;
	}
	
	void didShowInterstitialEvent(string location) { 
		Debug.Log("didShowInterstitialEvent: " + location);
		globaldata.GALogEvent("Ads", "CharBoost", "Did Show Instertitial", 3);
		// Status returns to none after a show, so StatusLoaded no longer means a ready ad.
		instertitialstatus = StatusNone;
	}
	
	/// <summary>
	/// The more-apps callbacks only log; none of them touches instertitialstatus.
	/// </summary>
	void didFailToLoadMoreAppsEvent(Chartboost.CBManager.CBImpressionError error) { 
		Debug.Log(string.Format("didFailToLoadMoreAppsEvent: {0}", error));
	}
	
	void didDismissMoreAppsEvent() { 
		Debug.Log("didDismissMoreAppsEvent");
	}
	
	void didCloseMoreAppsEvent() { 
		Debug.Log("didCloseMoreAppsEvent");
	}
	
	void didClickMoreAppsEvent() { 
		Debug.Log("didClickMoreAppsEvent");
	}
	
	void didCacheMoreAppsEvent() { 
		Debug.Log("didCacheMoreAppsEvent");
	}
	
	void didShowMoreAppsEvent() { 
		Debug.Log("didShowMoreAppsEvent");
	}


	/// <summary>
	/// When an open impression consumes the back press, the method returns before updating
	/// GUI.enabled for that frame; otherwise GUI input stays disabled for as long as an impression
	/// is visible.
	/// </summary>
	void Update () {
		// If an impression is showing and the Android OS receives the back button, tell Chartboost to tap the backdrop (close the impression)
		if(Input.GetKeyUp(KeyCode.Escape) && Chartboost.CBBinding.onBackPressed()) {
			return;
		}
		
		// Turn on GUI interactions if we're not showing an impression
		GUI.enabled = !Chartboost.CBBinding.isImpressionVisible();
	}



	public void LoadInstertitial() {
		
		// Set to loading before the request; the cache or fail callback later replaces it.
		instertitialstatus = StatusLoading;

		// Cache the default location
		Chartboost.CBBinding.cacheInterstitial("Default");
		globaldata.GALogEvent("Ads", "CharBoost", "Try To Load Instertitial", 0);
	}



	/// <summary>
	/// Asks the plugin directly instead of reading instertitialstatus, and logs the answer with
	/// value 1 on each call.
	/// </summary>
	public bool adavailable() {

		bool hasadavailable = Chartboost.CBBinding.hasCachedInterstitial("Default");

		globaldata.GALogEvent("Ads", "CharBoost", "Ad Available: "+ (hasadavailable?"Yes":"No"), 1);

		return hasadavailable;
	}

	public void ShowInstertitial() {

		globaldata.GALogEvent("Ads", "CharBoost", "Try To Show Instertitial", 2);

		// Show interstitial on default location
		Chartboost.CBBinding.showInterstitial("Default");

		// Reset to none right after the show request, whether or not the show callback has
		// arrived.
		instertitialstatus = StatusNone;
		
	}

	/// <summary>
	/// Same plugin check that Update uses to switch GUI.enabled.
	/// </summary>
	public bool ADVisible() {
		return Chartboost.CBBinding.isImpressionVisible();
	}

}
