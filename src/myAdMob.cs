/*
 * Wraps one AdMob interstitial and one bottom smart banner, and keeps each one's state in a public
 * int that holds one of the Status constants. Start sets the unit ids and resets both states.
 * Other code then calls the Load, Show and Hide methods, while the SDK callbacks update the states
 * and send analytics events through GlobalDataBehaviour.GALogEvent. Each Create method destroys
 * any earlier ad object, builds a new one, registers its six handlers and starts a load. Every
 * request built here marks the simulator and two device ids as test devices.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class myAdMob : MonoBehaviour {

	/// <summary>
	/// Values stored in InterstitialBetweenGamesStatus and BannerMainMenuGameOverStatus; callers
	/// compare the stored value against these constants.
	/// </summary>
	public const int StatusNone = 0;
	public const int StatusLoading = 1;
	public const int StatusLoaded = 2;
	public const int StatusErrorLoading = 3;
	public const int StatusShowing = 4;
	public const int StatusHidding = 5;

	GlobalDataBehaviour globaldata;
	InterstitialAd InterstitialBetweenGames;
	BannerView BannerMainMenuGameOver;
	string adUnitId_InterstitialBetweenGames;
	/// <summary>
	/// A load sets StatusLoading, the callbacks then set StatusLoaded or StatusErrorLoading, and
	/// opening the ad sets StatusNone again.
	/// </summary>
	public int InterstitialBetweenGamesStatus;
	string adUnitId_BannerMainMenuGameOver;
	/// <summary>
	/// A load sets StatusLoading; the load callback leaves StatusShowing and the failure callback
	/// StatusErrorLoading, and Show and Hide set StatusShowing and StatusHidding.
	/// </summary>
	public int BannerMainMenuGameOverStatus;
	string[] testdevices;
	
	// Use this for initialization
	void Start () {
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour> ();
		// Only sets the ids and states; no ad object exists until one of the Load methods runs.
		AdMobInitialice ();
	}//void Start
	
	// Update is called once per frame
	void Update () {
	
	}//void Update


	void AdMobInitialice(){
	
		//Set Test Devices"
		testdevices = new string[] { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2" };

		//Set Unit Ids
		adUnitId_InterstitialBetweenGames = "ADMOB_INTERSTITIAL_UNIT_ID";
		adUnitId_BannerMainMenuGameOver = "ADMOB_BANNER_UNIT_ID";
		
		//Set All Unit Ids to None
		InterstitialBetweenGamesStatus = myAdMob.StatusNone;
		BannerMainMenuGameOverStatus = myAdMob.StatusNone;
	}//void AdMobInicialice

	/// <summary>
	/// Builds a fresh request for every load, with the simulator and two device ids marked as test
	/// devices.
	/// </summary>
	AdRequest createAdRequest () {
		return new AdRequest.Builder ()
			.AddTestDevice (AdRequest.TestDeviceSimulator)
			.AddTestDevice ("TEST_DEVICE_ID_1")
			.AddTestDevice ("TEST_DEVICE_ID_2")
			.Build ();
	}//AdRequest createAdRequest

	void CreateInterstitialBetweenGames(){
		// Create an interstitial.
		if (InterstitialBetweenGames != null) {
			// The previous native ad is destroyed before the field points to the new one.
			InterstitialBetweenGames.Destroy ();
		}

		InterstitialBetweenGames = new InterstitialAd (adUnitId_InterstitialBetweenGames);

		// Register for ad events.
		InterstitialBetweenGames.AdLoaded += HandleInterstitialBetweenGamesLoaded;
		// Handlers are attached to each newly built object; the destroyed one receives no further
		// registration.
		InterstitialBetweenGames.AdFailedToLoad += HandleInterstitialBetweenGamesFailedToLoad;
		InterstitialBetweenGames.AdOpened += HandleInterstitialBetweenGamesOpened;
		InterstitialBetweenGames.AdClosing += HandleInterstitialBetweenGamesClosing;
		InterstitialBetweenGames.AdClosed += HandleInterstitialBetweenGamesClosed;
		InterstitialBetweenGames.AdLeftApplication += HandleInterstitialBetweenGamesLeftApplication;

		// Load an interstitial ad.
		InterstitialBetweenGamesStatus = myAdMob.StatusLoading;
		InterstitialBetweenGames.LoadAd(createAdRequest());
	}//void CreateInterstitialBetweenGames
	
	/// <summary>
	/// The first call creates the interstitial, which also starts its load; later calls reuse the
	/// same object and only send a new request.
	/// </summary>
	public void LoadInterstitialBetweenGames(){
		if (InterstitialBetweenGames == null) {
			CreateInterstitialBetweenGames ();
		} else {
			// Load an interstitial ad.
			InterstitialBetweenGamesStatus = myAdMob.StatusLoading;
			InterstitialBetweenGames.LoadAd(createAdRequest());
		}
	}//void LoadInterstitialBetweenGames

	public void ShowInterstitialBetweenGames(){
		// Shows only when the SDK reports a loaded ad and otherwise does nothing;
		// LoadInterstitialBetweenGames must have run first so that the object exists.
		if (InterstitialBetweenGames.IsLoaded()) {
			InterstitialBetweenGames.Show();
		}
	}//void ShowInterstitialBetweenGames

	void CreateBannerMainMenuGameOver(){

		// Create an ad.
		if (BannerMainMenuGameOver != null) {
			BannerMainMenuGameOver.Destroy ();
		}

		// A SmartBanner sizes itself to the screen width and is anchored to the bottom edge.
		BannerMainMenuGameOver = new BannerView (adUnitId_BannerMainMenuGameOver, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		BannerMainMenuGameOver.AdLoaded += HandleBannerMainMenuGameOverLoaded;
		BannerMainMenuGameOver.AdFailedToLoad += HandleBannerMainMenuGameOverFailedToLoad;
		BannerMainMenuGameOver.AdOpened += HandleBannerMainMenuGameOverOpened;
		BannerMainMenuGameOver.AdClosing += HandleBannerMainMenuGameOverClosing;
		BannerMainMenuGameOver.AdClosed += HandleBannerMainMenuGameOverClosed;
		BannerMainMenuGameOver.AdLeftApplication += HandleBannerMainMenuGameOverLeftApplication;

		// Load an ad.
		BannerMainMenuGameOverStatus = myAdMob.StatusLoading;
		BannerMainMenuGameOver.LoadAd(createAdRequest());
	}//void CreateBannerMainMenuGameOver

	/// <summary>
	/// With no banner yet, Create builds one and starts a load, and then the lines below send a
	/// request again; with a banner already built, only those lines run.
	/// </summary>
	public void LoadBannerMainMenuGameOver(){
		if (BannerMainMenuGameOver == null) {
			CreateBannerMainMenuGameOver ();
		}
		BannerMainMenuGameOverStatus = myAdMob.StatusLoading;
		BannerMainMenuGameOver.LoadAd(createAdRequest());
	}//void LoadBannerMainMenuGameOver

	public void ShowBannerMainMenuGameOver(){
		// Expects LoadBannerMainMenuGameOver to have run first so that the banner exists.
		BannerMainMenuGameOver.Show();
		BannerMainMenuGameOverStatus = myAdMob.StatusShowing;
	}//void ShowBannerMainMenuGameOver

	public void HideBannerMainMenuGameOver(){
		BannerMainMenuGameOver.Hide();
		BannerMainMenuGameOverStatus = myAdMob.StatusHidding;
	}//void HideBannerMainMenuGameOver


	#region Interstitial callback handlers

	public void HandleInterstitialBetweenGamesLoaded (object sender, System.EventArgs args){
		print("HandleInterstitialLoaded event received.");
		// Every handler in this class logs with category Ads, action AdMob, a label naming the ad
		// and the event, and value 0.
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Loaded", 0);
		InterstitialBetweenGamesStatus = myAdMob.StatusLoaded;
	}//void HandleInterstitialBetweenGamesLoaded(

	public void HandleInterstitialBetweenGamesFailedToLoad (object sender, AdFailedToLoadEventArgs args){
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Failed To Load", 0);
		InterstitialBetweenGamesStatus = myAdMob.StatusErrorLoading;
	}//void HandleInterstitialBetweenGamesFailedToLoad

	public void HandleInterstitialBetweenGamesOpened (object sender, System.EventArgs args){
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Opened", 0);
		// An opened interstitial is used up, so the next LoadAd requests another.
		InterstitialBetweenGamesStatus = myAdMob.StatusNone;
	}//void HandleInterstitialBetweenGamesOpened

	/// <summary>
	/// Closing, closed and left-application events only log; the state stays at the StatusNone set
	/// on open.
	/// </summary>
	void HandleInterstitialBetweenGamesClosing (object sender, System.EventArgs args){
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Closing", 0);
	}//void HandleInterstitialBetweenGamesClosing

	public void HandleInterstitialBetweenGamesClosed (object sender, System.EventArgs args){
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Closed", 0);
	}//void HandleInterstitialBetweenGamesClosed

	public void HandleInterstitialBetweenGamesLeftApplication (object sender, System.EventArgs args){
		globaldata.GALogEvent("Ads", "AdMob", "Instertitial Between Games Left Application", 0);
	}//void HandleInterstitialBetweenGamesLeftApplication

	#endregion

	#region Banner MainMenu-GameOver callback handlers

	public void HandleBannerMainMenuGameOverLoaded (object sender, System.EventArgs args){
		print("HandleBannerMainMenuGameOverLoaded event received.");
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Loaded", 0);

		BannerMainMenuGameOverStatus = myAdMob.StatusLoaded;
		// The stored value ends as StatusShowing; the StatusLoaded set on the line above is
		// overwritten at once.
		BannerMainMenuGameOverStatus = myAdMob.StatusShowing;
	}//void HandleBannerMainMenuGameOverLoaded

	public void HandleBannerMainMenuGameOverFailedToLoad (object sender, AdFailedToLoadEventArgs args){
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Failed To Load", 0);

		// The banner keeps StatusErrorLoading until the next load sets StatusLoading.
		BannerMainMenuGameOverStatus = myAdMob.StatusErrorLoading;
	}//HandleBannerMainMenuGameOverFailedToLoad

	public void HandleBannerMainMenuGameOverOpened (object sender, System.EventArgs args){
		print("HandleBannerMainMenuGameOverOpened event received");
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Opened", 0);
	}//HandleBannerMainMenuGameOverOpened

	/// <summary>
	/// The opened, closing, closed and left-application banner events only print and log; they
	/// leave BannerMainMenuGameOverStatus unchanged.
	/// </summary>
	void HandleBannerMainMenuGameOverClosing (object sender, System.EventArgs args){
		print("HandleBannerMainMenuGameOverClosing event received");
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Closing", 0);
	}//void HandleBannerMainMenuGameOverClosing

	public void HandleBannerMainMenuGameOverClosed (object sender, System.EventArgs args){
		print("HandleBannerMainMenuGameOverClosed event received");
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Closed", 0);
	}//HandleBannerMainMenuGameOverClosed

	public void HandleBannerMainMenuGameOverLeftApplication (object sender, System.EventArgs args){
		print("HandleBannerMainMenuGameOverLeftApplication event received");
		globaldata.GALogEvent("Ads", "AdMob", "Banner MainMenu-GameOver Left Appliation", 0);
	}//HandleBannerMainMenuGameOverLeftApplication

	#endregion
	
}//MyAdMob
