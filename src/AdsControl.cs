using UnityEngine;

public class AdsControl : MonoBehaviour
{
    public const int AdType_MainMenuBottom = 0;
    public const int AdType_GameOver = 1;
    public const int AdType_BetweenPlays = 2;
    public const int AdType_ForLifes = 3;
    public const int AdType_Bootup = 4;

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
        // Status 4 means the banner is showing, and it is hidden whenever the Game scene is
        // loaded.
        if ((Application.loadedLevelName == "Game") && (myadmob.BannerMainMenuGameOverStatus == 4))
        {
            HideBanner();
        }
    }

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
                // Only statuses 0 and 3 trigger a new load, so a banner already loading or loaded
                // is not requested twice.
                if (myadmob.BannerMainMenuGameOverStatus == 0 || myadmob.BannerMainMenuGameOverStatus == 3)
                {
                    myadmob.LoadBannerMainMenuGameOver();
                    LogAdInfo("\nAdMob: Banner Cargando...");
                }
                break;
            case AdType_BetweenPlays:
                if ((mychartboost.instertitialstatus == 0) || (mychartboost.instertitialstatus == 3))
                {
                    LogAdInfo("\nCharBoost: Full Cargando...");
                    mychartboost.LoadInstertitial();
                }

                // After more than 4 calls without a load, AdMob is reloaded anyway, and the
                // counter goes back to 0.
                if ((myadmob.InterstitialBetweenGamesStatus == 0) ||
                    (myadmob.InterstitialBetweenGamesStatus == 3) ||
                    NoLoadAdMobCount > 4)
                {
                    LogAdInfo("\nAdMob: Full Cargando...");
                    myadmob.LoadInterstitialBetweenGames();
                    NoLoadAdMobCount = 0;
                }

                break;
            case AdType_Bootup:
                myadmob.LoadInterstitialBetweenGames();
                break;
        }
    }

    /// <summary>
    /// Returns true when an ad was shown, and also when ads are disabled, so callers treat no-ads
    /// as already done.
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
                    // Status 5 is shown first; status 4 counts as already showing.
                    if ((myadmob.BannerMainMenuGameOverStatus == 4) ||
                        (myadmob.BannerMainMenuGameOverStatus == 5))
                    {
                        if (myadmob.BannerMainMenuGameOverStatus == 5)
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
                    // AdMob is tried first, and Chartboost only when AdMob had nothing ready.
                    if (myadmob.InterstitialBetweenGamesStatus == 2)
                    {
                        LogAdInfo("\nAdMob: Full Mostrando...");
                        globaldata.showadsbetweengames = 2;
                        show = true;
                        myadmob.ShowInterstitialBetweenGames();
                    }
                }
                if (!show)
                {
                    if ((mychartboost.adavailable()) || (mychartboost.instertitialstatus == 2))
                    {
                        LogAdInfo("\nCharBoost: Full Mostrando...");
                        mychartboost.ShowInstertitial();
                        globaldata.showadsbetweengames = 2;
                        show = true;
                    }
                }
                if (show)
                {
                    // Chartboost is reset to 0 after any full-screen show so the next LoadAd
                    // requests it again.
                    mychartboost.instertitialstatus = 0;
                }
                break;
            case AdType_Bootup:
                LoadAd(AdType);
                LogAdInfo("\nAdMob: Intentando Mostrar...");
                // At bootup both networks are asked to show without checking readiness, and the
                // result stays false.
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
        if (myadmob.BannerMainMenuGameOverStatus == 4)
        {
            try
            {
                myadmob.HideBannerMainMenuGameOver();
            }
            catch { }
            finally { }

        }
    }

    void LogAdInfo(string msg)
    {
        txinfo.text += msg;
    }


}
