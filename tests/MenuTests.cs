/*
 * Checks the example's menus end to end. Each test boots it through Play, sends scripted player
 * commands (waits in seconds, taps, key presses, dialog answers), then reads back scene objects,
 * printed output, saved preferences and the Play Games sign-in state. Most tests start from
 * Play.ToMenu, which answers yes to the first sign-in dialog, so they begin signed in on the main
 * menu. Preferences carry over between launches only through a file passed to Play.Boot. Because
 * the engine world is global, test runs are not parallel.
 */
using System.IO;
using GooglePlayGames;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

/// <summary>J1–J7: splash, main menu, settings, online, tutorial, high scores, credits.</summary>
public class MenuTests
{
	[Fact]
	public void J1FirstLaunchAsksSignsInOnYesAndOpensTheMainMenu()
	{
		// No preferences file is given, so nothing is remembered and the launch asks about
		// sign-in.
		Play.Boot();
		Play.Do("wait 1");
		Assert.Equal("Loading...", Play.Text("txInfo"));
		// The dialog is expected four seconds in, after the loading text.
		Play.Do("wait 3");
		Assert.Contains("[Dialog] Google Play Games: Do you want to connect", Play.Out);
		Play.Do("answer yes", "wait 3");
		Assert.Contains("[Play Games] signed in as the local player", Play.Out);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal("HOW TO PLAY", Play.Text("MNHOWTOPLAY"));
		// The engine host must have logged no errors over the whole flow.
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void SplashRemembersNoSkipsOrSignsInByItselfAndReportsARefusedSignIn()
	{
		// The temporary file keeps preferences across the next four launches. It is deleted before
		// the last, in-memory launch.
		string prefs = Path.GetTempFileName();
		Play.Boot(prefs);
		Play.Do("wait 4", "answer no", "wait 2");
		// Answering no stores 2, so the next launch with this file skips the dialog and stays
		// signed out.
		Assert.Equal(2, PlayerPrefs.GetInt("autologongoogleplay"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

		Play.Boot(prefs);
		Play.Do("wait 5");
		Assert.DoesNotContain("[Dialog]", Play.Out);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

		// With 1 stored, the next launch with the same file signs in without asking.
		PlayerPrefs.SetInt("autologongoogleplay", 1);
		Play.Boot(prefs);
		Play.Do("wait 5");
		Assert.DoesNotContain("[Dialog]", Play.Out);
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());

		// A refused automatic sign-in keeps trying on later launches.
		Play.Boot(prefs);
		// This is set after Boot because Play.Boot resets refuse to false; setting it earlier
		// would be undone.
		AndroidClient.refuse = true;
		Play.Do("wait 5");
		// A refused automatic sign-in leaves the stored value at 1, unlike a refused first
		// sign-in.
		Assert.Equal(1, PlayerPrefs.GetInt("autologongoogleplay"));
		File.Delete(prefs);

		// A refused first sign-in turns automatic sign-in off and shows the disconnect message.
		Play.Boot();
		// Set after Boot for the same reason as above.
		AndroidClient.refuse = true;
		Play.Do("wait 4", "answer yes", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("autologongoogleplay"));
		// The message shows one second after the answer and is gone once the main menu has loaded.
		Assert.Contains("Google Play Services", Play.Text("txDBGPDMessage"));
		Play.Do("wait 5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(Play.Find("txDBGPDMessage"));
	}

	[Fact]
	public void J2MenuButtonsOpenTheirScreensAndBackOrEscapeReturns()
	{
		Play.ToMenu();
		Play.Do("tap MNHOWTOPLAY", "wait 0.5");
		Assert.NotNull(Play.Find("Tutorial"));
		// The menu buttons are removed while a screen such as the tutorial is open.
		Assert.Null(Play.Find("MNPLAY"));
		Play.Do("tap btmenuback", "wait 0.5");
		Assert.NotNull(Play.Find("MNPLAY"));
		Play.Do("tap MNHIGHSCORES", "wait 0.5");
		Assert.NotNull(Play.Find("HighScores"));
		// Escape closes a screen just as the back button does.
		Play.Do("press escape");
		Assert.Null(Play.Find("HighScores"));
		Play.Do("tap MNCREDITS", "wait 0.5");
		Assert.NotNull(Play.Find("Credits"));
		Play.Do("press escape");
		// Reaching the Game scene shows the menu still works after closing Credits with escape.
		Play.ToGame();

		Play.ToMenu();
		// Escape on the main menu quits, and the player is expected to be signed out as well.
		Play.Do("press escape");
		Assert.True(EngineHost.Quitted);
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

		// Needs a fresh launch, since the previous one quit.
		Play.ToMenu();
		Play.Do("tap btexit", "wait 0.5");
		Assert.True(EngineHost.Quitted);
	}

	[Fact]
	public void J3SettingsRelabelToggleAndAreSaved()
	{
		Play.ToMenu();
		Play.Do("tap MNLANGESP", "wait 0.2");
		Assert.Equal("CÓMO SE JUEGA", Play.Text("MNHOWTOPLAY"));
		Assert.Equal("CRÉDITOS", Play.Text("MNCREDITSSDW"));
		Assert.Equal("CALIDAD", Play.Text("txQuality"));
		Assert.Equal("DIFÍCIL (1 VIDA)", Play.Text("MNDIFFICULTY"));
		Assert.Equal("Desconectar", Play.Text("txonline"));
		Assert.Equal("mnlangesp-on", Play.Sprite("MNLANGESP"));
		Assert.Equal("mnlangeng-off", Play.Sprite("MNLANGENG"));
		// The difficulty tap toggles to the easy setting, read from MNDIFFICULTYSdw, and sets
		// startwithmorelifes.
		Play.Do("tap MNDIFFICULTY", "wait 0.2");
		Assert.Equal("FÁCIL (3 VIDAS)", Play.Text("MNDIFFICULTYSdw"));
		Assert.True(Play.Global.startwithmorelifes);

		// Sound switches the listener volume between 1 and 0. Music stops the music object's
		// playback on its own.
		Play.Do("tap MNSOUND", "wait 0.2");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("mnsound-off", Play.Sprite("MNSOUND"));
		Play.Do("tap MNSOUND", "tap MNMUSIC", "wait 0.2");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Play.Find("music").audio.isPlaying);
		Assert.Equal("mnmusic-off", Play.Sprite("MNMUSIC"));

		Play.Do("tap btquality0", "wait 0.2");
		Assert.True(Play.Find("selectquality0").renderer.enabled);
		Assert.False(Play.Find("selectquality2").renderer.enabled);

		// Two sound taps leave sound at 1, and one music tap leaves music at 0.
		Assert.Equal("esp", PlayerPrefs.GetString("language"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, PlayerPrefs.GetInt("quality"));

		// Low quality in game: the scenery goes but the fixed clouds, and vehicles lose their particles.
		Play.Do("seed 1");
		Play.ToGame();
		Assert.NotNull(Play.Find("NubesFijas"));
		Assert.Null(Play.Find("HumoVolcan"));
		Assert.Null(Play.Find("ola02"));
		Assert.NotNull(Play.Find("Vehiculo") ?? Play.Find("Barco") ?? Play.Find("Submarino"));
		Assert.Null(Play.Find("ParticulaMovimiento"));
	}

	[Fact]
	public void J4OnlineButtonDisconnectsAndConnectsAndTheListsShowWhenSignedIn()
	{
		Play.ToMenu();
		// Signed in from ToMenu, so the achievements sprite is on and both lists print.
		Assert.Equal("mnachievementon", Play.Sprite("mnachievements"));
		Play.Do("tap mnachievements", "wait 0.2", "tap mnleaderboards", "wait 0.2");
		Assert.Contains("[Play Games] achievements unlocked:", Play.Out);
		Assert.Contains("[Play Games] leaderboards:", Play.Out);

		// Tapping online while signed in signs out, stores 2 and shows the message.
		Play.Do("tap mnonline", "wait 0.2");
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal("Connect", Play.Text("txonline"));
		Assert.Equal("mnearthoff", Play.Sprite("mnearth"));
		Assert.Equal("mnleaderboardsoff", Play.Sprite("mnleaderboards"));
		Assert.Equal(2, PlayerPrefs.GetInt("autologongoogleplay"));
		Assert.NotNull(Play.Find("txDBGPDMessage"));
		// Take clears the captured output, so the check below sees only what the tap after
		// sign-out printed.
		Play.Take();
		Play.Do("tap mnachievements", "wait 0.2");
		Assert.DoesNotContain("[Play Games] achievements", Play.Out);

		// A second tap signs back in and stores 1 again.
		Play.Do("tap mnonline", "wait 0.2");
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal("Disconnect", Play.Text("txonline"));
		Assert.Equal("mnearthon", Play.Sprite("mnearth"));
		Assert.Equal(1, PlayerPrefs.GetInt("autologongoogleplay"));
	}

	/// <summary>
	/// Builds the name as TutorialPage0 plus the number, so it only fits pages 1 to 9. The current
	/// page sits at y 0 and the next page waits at 100.
	/// </summary>
	static float PageY(int page) { return Play.Find("TutorialPage0" + page).transform.position.y; }

	[Fact]
	public void J5TutorialPagesStepWithinOneToFourAndHideTheArrowsAtTheEnds()
	{
		Play.ToMenu();
		Play.Do("tap MNLANGESP", "tap MNHOWTOPLAY", "wait 0.5");
		Assert.Equal(0, PageY(1));
		Assert.Equal(100, PageY(2));
		Assert.False(Play.Find("btback").renderer.enabled);
		// Back on page 1 has no effect.
		Play.Do("tap btback", "wait 0.3");
		Assert.Equal(0, PageY(1));
		// From page 1, three taps reach page 4. The last two taps are ignored.
		for (int i = 0; i < 5; i++) Play.Do("tap btforward", "wait 0.3");
		Assert.Equal(0, PageY(4));
		Assert.False(Play.Find("btforward").renderer.enabled);
		Assert.True(Play.Find("btback").renderer.enabled);
		// One step back puts page 3 at 0 and page 4 back at 100.
		Play.Do("tap btback", "wait 0.3");
		Assert.Equal(0, PageY(3));
		Assert.Equal(100, PageY(4));
		Assert.Equal("CÓMO SE JUEGA", Play.Text("TutorialTitletxt"));
		Assert.Equal("ENEMIGOS", Play.Text("TutorialP03Text02"));
		Assert.Contains("Tutorial - Page 04", Play.Out);
	}

	[Fact]
	public void J6HighScoresListTheTableHighestFirstWithDatesPerLanguageAndTheLastGameInRed()
	{
		Play.ToMenu();
		GlobalDataBehaviour global = Play.Global;
		System.DateTime date = new System.DateTime(2026, 12, 1);
		global.gamedata.AddNewScore("700," + date.ToBinary());
		// AddNewScore takes "points,binary date" and returns the new entry's position. For 320
		// that is sixth, below 700 and the default entries, and it is the row drawn in red.
		global.lastscoreposition = global.gamedata.AddNewScore("320," + date.ToBinary());
		Play.Do("tap MNHIGHSCORES", "wait 0.5");
		Assert.Equal("700", Play.Text("hspoints1"));
		Assert.Equal("12/01/2026", Play.Text("hsdate1"));
		Assert.Equal("500", Play.Text("hspoints2"));
		// A default entry such as 500 has no date and shows dashes.
		Assert.Equal("--/--/----", Play.Text("hsdate2"));
		Assert.Equal("320", Play.Text("hspoints6"));
		Assert.Equal(Color.red, Play.Find("hspoints6").GetComponent<TextMesh>().color);
		Assert.Equal(Color.red, Play.Find("hsdate6").GetComponent<TextMesh>().color);
		Assert.NotEqual(Color.red, Play.Find("hspoints1").GetComponent<TextMesh>().color);
		// In Spanish the same date shows day first instead of month first.
		Play.Do("press escape", "tap MNLANGESP", "tap MNHIGHSCORES", "wait 0.5");
		Assert.Equal("01/12/2026", Play.Text("hsdate1"));
	}

	[Fact]
	public void J7CreditsAreLabelledPerLanguageAndTheLinkOpensItsAddress()
	{
		Play.ToMenu();
		Play.Do("tap MNCREDITS", "wait 0.5");
		Assert.Equal("Game Design:", Play.Text("txS01"));
		Play.Do("tap txURL");
		// Tapping the link only logs the OpenURL call.
		Assert.Contains("[Application] OpenURL https://example.org/credits", Play.Out);
		Play.Do("press escape", "tap MNLANGESP", "tap MNCREDITS", "wait 0.5");
		Assert.Equal("Diseño del juego:", Play.Text("txS01"));
		Assert.Equal("Pruebas Beta:", Play.Text("txS06"));
	}
}
