/*
 * Drives the game through the Play helper and checks ads, analytics and saved data from the logged
 * output and from live objects. The first ad test walks the menu, game and game-over screens and
 * counts the interstitial and banner lines. The second sets status fields on AdsControl and
 * myAdMob directly and calls ShowAd. The analytics test tours the menus and then looks for each
 * expected "[Analytics]" line. The saved-data test seeds a temporary prefs file in the stub's
 * tab-separated form, boots twice from it and reads back the restored GameData.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>J11–J13: ads, analytics, saved data.</summary>
public class AdsAnalyticsSavedDataTests
{
	/// <summary>
	/// Counts occurrences of the literal text in what Play.Take returns, escaped so that brackets
	/// and dots match themselves; each use calls Take again.
	/// </summary>
	static int Times(string text) { return Regex.Matches(Play.Take(), Regex.Escape(text)).Count; }

	[Fact]
	public void J11StartUpAdOnceBannerOffInGameAndAnInterstitialAfterTheFirstAndEverySecondGame()
	{
		Play.ToMenu();
		// By the time the menu is up, one interstitial has shown, and the ad info text lists AdMob
		// before ChartBoost and then the banner loading.
		Assert.Equal(1, Times("[AdMob] interstitial shown"));
		Assert.Contains("\nAdMob: Intentando Mostrar...\nChartBoost: Intentando Mostrar...\nAdMob: Banner Cargando...", Play.Text("txadsinfo"));
		Play.ToGame();
		Assert.Equal(1, Times("[AdMob] banner hidden"));
		// At the first game over an interstitial and the banner both appear, and the info text
		// ends on the full-screen ad.
		Play.EndGame(0);
		Play.Do("wait 0.1");
		string shown = Play.Take();
		Assert.Contains("[AdMob] interstitial shown", shown);
		Assert.Contains("[AdMob] banner shown", shown);
		Assert.EndsWith("AdMob: Full Mostrando...", Play.Text("txadsinfo"));

		// The second game over and the return to the main menu each show no interstitial.
		Play.Do("tap btplayagain", "wait 3");
		Play.EndGame(0);
		Play.Do("wait 0.1");
		Assert.Equal(0, Times("interstitial shown"));
		Play.Do("tap btmainmenu", "wait 0.5");
		Assert.Equal(0, Times("interstitial shown"));
		// A game left with escape is followed by a finished one; that game over shows one
		// interstitial, and the between-games counter reads 2.
		Play.ToGame();
		Play.Do("press escape");
		Play.ToGame();
		Play.EndGame(0);
		Play.Do("wait 0.1");
		Assert.Equal(1, Times("[AdMob] interstitial shown"));
		Assert.Equal(2, Play.Global.showadsbetweengames);
	}

	[Fact]
	public void AdsControlLoadsAndShowsByStatusAndPutsAdMobBeforeChartboost()
	{
		Play.ToMenu();
		AdsControl ads = Play.Find("AdsControl").GetComponent<AdsControl>();
		myAdMob admob = Play.Find("myAdMob").GetComponent<myAdMob>();
		// The text gathered so far is read and dropped, so the counts below begin with the ShowAd
		// calls.
		Play.Take();
		// While the banner is loading, ShowAd returns false and logs no banner line. After a load
		// error it loads and shows the banner. When the banner is hidden it only shows it, and the
		// status becomes StatusShowing.
		admob.BannerMainMenuGameOverStatus = myAdMob.StatusLoading;
		Assert.False(ads.ShowAd(AdsControl.AdType_MainMenuBottom));
		Assert.Equal(0, Times("banner"));
		admob.BannerMainMenuGameOverStatus = myAdMob.StatusErrorLoading;
		Assert.True(ads.ShowAd(AdsControl.AdType_GameOver));
		Assert.Equal(1, Times("[AdMob] banner loaded and shown"));
		admob.BannerMainMenuGameOverStatus = myAdMob.StatusHidding;
		Assert.True(ads.ShowAd(AdsControl.AdType_MainMenuBottom));
		Assert.Equal(1, Times("[AdMob] banner shown"));
		Assert.Equal(myAdMob.StatusShowing, admob.BannerMainMenuGameOverStatus);

		// With AdMob's interstitial ready, only AdMob shows it.
		Assert.True(ads.ShowAd(AdsControl.AdType_BetweenPlays));
		string first = Play.Take();
		Assert.Contains("[AdMob] interstitial shown", first);
		Assert.DoesNotContain("[Chartboost] interstitial shown", first);

		// AdMob still loading: Chartboost shows, and AdMob is not asked again until more than 4 game overs.
		admob.InterstitialBetweenGamesStatus = myAdMob.StatusLoading;
		ads.NoLoadAdMobCount = 4;
		Assert.True(ads.ShowAd(AdsControl.AdType_BetweenPlays));
		string second = Play.Take();
		Assert.Contains("[Chartboost] interstitial shown", second);
		Assert.DoesNotContain("AdMob", second);
		// At 5 AdMob is used again, and the counter goes back to 0.
		ads.NoLoadAdMobCount = 5;
		Assert.True(ads.ShowAd(AdsControl.AdType_BetweenPlays));
		Assert.Equal(1, Times("[AdMob] interstitial shown"));
		Assert.Equal(0, ads.NoLoadAdMobCount);
	}

	[Fact]
	public void J12TheSessionEachScreenAndTheAdAndSignInEventsAreLogged()
	{
		Play.ToMenu();
		// Opens the menu screens in turn, using escape to come back from the first three, then
		// starts a game.
		Play.Do("tap MNHOWTOPLAY", "wait 0.5", "press escape", "tap MNHIGHSCORES", "wait 0.5", "press escape",
			"tap MNCREDITS", "wait 0.5", "press escape", "tap mnachievements", "tap mnleaderboards", "wait 0.5", "tap MNDIFFICULTY");
		Play.ToGame();
		Play.EndGame(0);
		// Play.Out must still hold the splash-screen line from boot; each hit is matched exactly
		// as written, after the "[Analytics] " prefix.
		string log = Play.Out;
		foreach (string hit in new[] { "session start", "screen: Splash Screen", "screen: Main Menu", "screen: Tutorial",
			"screen: Tutorial - Page 01", "screen: HighScores", "screen: Credits", "screen: Achievements View",
			"screen: LeaderBoards View", "screen: Game (Easy)", "screen: Game Over",
			"event: Google Play Games / SingIn / Authentication succesfully", "event: Ads / AdMob / Banner MainMenu-GameOver Loaded",
			"event: Ads / CharBoost / Try To Load Instertitial" })
			Assert.Contains("[Analytics] " + hit, log);
	}

	[Fact]
	public void J13SettingsScoresTotalsAndTheStreakOutliveARestartAndOldTotalsAreMigratedOnce()
	{
		// Each line is key, type and value separated by tabs, as PlayerPrefs.Open reads it, with
		// the totals stored as ints.
		string prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, new[] { "accumulated_score\tint\t1234", "accumulated_enemies_destroyed\tint\t56", "autologongoogleplay\tint\t1" });
		Play.Boot(prefs);
		// After choosing Spanish, quality 1 and sound off, the total already reads as a string, so
		// boot has converted it.
		Play.Do("wait 5", "tap MNLANGESP", "tap btquality1", "tap MNSOUND", "wait 0.5");
		Assert.Equal("1234", PlayerPrefs.GetString("accumulated_score"));
		Play.ToGame();
		Play.EndGame(600);
		// The streak is set and saved by hand so that the second boot can show it was kept.
		Play.Global.gamedata.consecutive_days_played = 4;
		Play.Global.gamedata.SaveGameData();

		// The same file is booted fresh, so every value below comes from it.
		Play.Boot(prefs);
		Play.Do("wait 5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		GlobalDataBehaviour.GameData data = Play.Global.gamedata;
		Assert.Equal("esp", data.language);
		Assert.Equal(1, data.quality);
		Assert.Equal(0, data.sound);
		// The converted 1234 plus the 600-point game gives 1834. score_data[9] is the top slot of
		// the ascending table.
		Assert.Equal(1834, data.accumulated_score);
		Assert.Equal(56, data.accumulated_enemies_destroyed);
		Assert.Equal(600, data.GetScorePoints(data.score_data[9]));
		Assert.Equal(4, data.consecutive_days_played);
		Assert.Equal("CÓMO SE JUEGA", Play.Text("MNHOWTOPLAY"));
		// The file now stores the total with type string.
		Assert.Contains("accumulated_score\tstring\t1834", File.ReadAllText(prefs));
		File.Delete(prefs);
	}
}
