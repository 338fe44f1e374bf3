/*
 * Routes the game's ad requests to an AdMob wrapper and a Chartboost wrapper, chosen by the AdType
 * constants. The object survives scene loads. Start must have run before LoadAd or ShowAd, because
 * the provider and GlobalData references are only assigned there. LoadAd asks a provider to load
 * only when its status is none or a load error, and ShowAd calls LoadAd first and then shows
 * whatever is ready. Each frame, a showing banner is hidden while the Game scene is loaded.
 */
using UnityEngine;

public class AdsControl : MonoBehaviour
{
    /// <summary>
    /// Ad kinds passed to LoadAd and ShowAd. Any other value matches no case, so LoadAd does
    /// nothing and ShowAd returns false.
    /// </summary>
    public const int AdType_MainMenuBottom = 0;
    public const int AdType_GameOver = 1;
    public const int AdType_BetweenPlays = 2;
    public const int AdType_ForLifes = 3;
    public const int AdType_Bootup = 4;

    /// <summary>
    /// Set to false in Start. While true, LoadAd does nothing and ShowAd reports true without
    /// showing anything.
    /// </summary>
    bool noads;
    public int NoLoadAdMobCount;

    GlobalDataBehaviour globaldata;
    myChartBoost mychartboost;
    myAdMob myadmob;

    public bool adfinished;
    TextMesh txinfo;

    void Start()
    {
        noads = false;

        DontDestroyOnLoad(gameObject);

        txinfo = GameObject.Find("txadsinfo").GetComponent<TextMesh>();

        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        mychartboost = GameObject.Find("myChartBoost").GetComponent<myChartBoost>();
        myadmob = GameObject.Find("myAdMob").GetComponent<myAdMob>();
    }

    void Update()
    {
        // A showing banner is hidden whenever the Game scene is loaded.
        if ((Application.loadedLevelName == "Game") && (myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusShowing))
        {
            HideBanner();
        }
    }

    /// <summary>
    /// Reflects only Chartboost's visibility; the AdMob state is not consulted.
    /// </summary>
    public bool AdVisible()
    {
        return (mychartboost.ADVisible());
    }

    public void LoadAd(int AdType)
    {
        if (noads)
            return;

        switch (AdType)
        {
            case AdType_MainMenuBottom:
            case AdType_GameOver:
                // Only StatusNone and StatusErrorLoading trigger a new load, so a banner already
                // loading or loaded is not requested twice.
                if (myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusNone || myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusErrorLoading)
                {
                    myadmob.LoadBannerMainMenuGameOver();
                    LogAdInfo("\nAdMob: Banner Cargando...");
                }
                break;
            case AdType_BetweenPlays:
                if ((mychartboost.instertitialstatus == myChartBoost.StatusNone) || (mychartboost.instertitialstatus == myChartBoost.StatusErrorLoading))
                {
                    LogAdInfo("\nCharBoost: Full Cargando...");
                    mychartboost.LoadInstertitial();
                }

                // The two providers are requested independently. AdMob is also reloaded once
                // NoLoadAdMobCount exceeds 4, so a count of 5 forces a fresh load even when an
                // interstitial is already loaded, and the count goes back to 0.
                if ((myadmob.InterstitialBetweenGamesStatus == myAdMob.StatusNone) ||
                    (myadmob.InterstitialBetweenGamesStatus == myAdMob.StatusErrorLoading) ||
                    NoLoadAdMobCount > 4)
                {
                    LogAdInfo("\nAdMob: Full Cargando...");
                    myadmob.LoadInterstitialBetweenGames();
                    NoLoadAdMobCount = 0;
                }

                break;
            // The boot interstitial is requested without any status check.
            case AdType_Bootup:
                myadmob.LoadInterstitialBetweenGames();
                break;
        }
    }

    /// <summary>
    /// Returns true when a banner or interstitial is now on screen or already was. The Bootup case
    /// tries both providers without checks and returns false.
    /// </summary>
    public bool ShowAd(int AdType)
    {
        if (noads)
            return (true);

        bool show = false;

        switch (AdType)
        {
            case AdType_MainMenuBottom:
            case AdType_GameOver:
                LoadAd(AdType);
                if (!show)
                {
                    // A hidden banner is shown first; a showing one counts as already shown.
                    if ((myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusShowing) ||
                        (myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusHidding))
                    {
                        if (myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusHidding)
                        {
                            myadmob.ShowBannerMainMenuGameOver();
                        }
                        show = true;
                    }
                }
                break;
            case AdType_BetweenPlays:
                LoadAd(AdType);
                if (!show)
                {
                    // AdMob is tried first, and Chartboost only if AdMob had nothing loaded.
                    // Either show resets globaldata.showadsbetweengames to
                    // GlobalDataBehaviour.gamestoads.
                    if (myadmob.InterstitialBetweenGamesStatus == myAdMob.StatusLoaded)
                    {
                        LogAdInfo("\nAdMob: Full Mostrando...");
                        globaldata.showadsbetweengames = GlobalDataBehaviour.gamestoads;
                        show = true;
                        myadmob.ShowInterstitialBetweenGames();
                    }
                }
                if (!show)
                {
                    if ((mychartboost.adavailable()) || (mychartboost.instertitialstatus == myChartBoost.StatusLoaded))
                    {
                        LogAdInfo("\nCharBoost: Full Mostrando...");
                        mychartboost.ShowInstertitial();
                        globaldata.showadsbetweengames = GlobalDataBehaviour.gamestoads;
                        show = true;
                    }
                }
                if (show)
                {
                    // Chartboost is reset to StatusNone after any full-screen show so the next
                    // LoadAd requests it again.
                    mychartboost.instertitialstatus = myChartBoost.StatusNone;
                }
                break;
            case AdType_Bootup:
                LoadAd(AdType);
                LogAdInfo("\nAdMob: Intentando Mostrar...");
                myadmob.ShowInterstitialBetweenGames();
                LogAdInfo("\nChartBoost: Intentando Mostrar...");
                mychartboost.ShowInstertitial();
                break;
        }
        return (show);
    }

    public void HideBanner()
    {
        HideBannerAdMob();
    }

    void HideBannerAdMob()
    {
        // Only a showing banner is hidden. Any exception from the provider is swallowed, so
        // callers such as Update never fail here.
        if (myadmob.BannerMainMenuGameOverStatus == myAdMob.StatusShowing)
        {
            try
            {
                myadmob.HideBannerMainMenuGameOver();
            }
            catch { }

        }
    }

    void LogAdInfo(string msg)
    {
        // Appends rather than replaces, so the messages, each starting with a newline, build up in
        // one text.
        txinfo.text += msg;
    }


}
