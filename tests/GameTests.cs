/*
 * Plays whole games through the Play helper and checks the UFO, enemies, items, lives, spawner,
 * combo, pause and game-over screens. ParkedEnemy and Item instantiate prefab templates directly
 * at the UFO's x, so a test decides exactly which kill, hit or pickup happens. J8 also disables
 * the spawner and clears tagged objects for the same reason. Checks read objects by name through
 * Play.Find and Count, static fields on the game's behaviours, texts and sprites, and the log in
 * Play.Out.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>J8–J10: play, pause, game over, and the rules they rest on.</summary>
public class GameTests
{
	/// <summary>
	/// Looked up on each use, so it reads null while the UFO is destroyed and finds the new UFO
	/// after it respawns.
	/// </summary>
	static GameObject Ovni { get { return Play.Find("Ovni"); } }

	/// <summary>An enemy vehicle as the spawner makes it, parked (its mover off) under the UFO.</summary>
	static GameObject ParkedEnemy(string prefab, string name, float y)
	{
		// Renamed by the caller, since Count and the lookups in these tests match on exact names.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab));
		go.name = name;
		go.GetComponent<VehiclesBehaviour>().enabled = false;
		go.GetComponent<EnemyShooting>().shootingtime = 1000;
		go.transform.position = new Vector3(Ovni.transform.position.x, y, 0);
		Play.Do("wait 0.1");
		return go;
	}

	static GameObject Item(string name)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/item"));
		go.name = name;
		go.transform.position = Ovni.transform.position;
		return go;
	}

	static int Count(string name)
	{
		int n = 0;
		// Names must match exactly, so copies that were not renamed are counted under their
		// "(Clone)" name.
		foreach (GameObject go in EngineHost.LiveObjects()) if (go.name == name) n++;
		return n;
	}

	static ScoreBehaviour Score { get { return Play.Find("Score").GetComponent<ScoreBehaviour>(); } }

	[Fact]
	public void J8TheUfoEntersSteersFiresScoresWithTheComboAndIsShotDown()
	{
		Play.ToMenu();
		Play.Do("tap MNDIFFICULTY", "seed 1");
		Play.ToGame();
		// The UFO enters at y 18.3 with 3 lives. One second of left input moves it to x -2.4, and
		// the tilts take it to -38 and then +38.
		Assert.Equal(18.3, Ovni.transform.position.y, 3);
		Assert.Equal(3, Play.Game.lifes);
		Play.Do("hold left 1");
		Assert.Equal(-2.4, Ovni.transform.position.x, 3);
		Play.Do("tilt -1", "wait 2", "tilt 0");
		Assert.Equal(-38, Ovni.transform.position.x, 3);
		Play.Do("tilt 1", "wait 3", "tilt 0");
		Assert.Equal(38, Ovni.transform.position.x, 3);
		Assert.True(Count("Vehiculo") + Count("Barco") + Count("Submarino") > 0);

		// The road cleared, so that only the parked enemies below take part.
		Play.Find("Spawner").GetComponent<SpawnerBehaviour>().enabled = false;
		foreach (GameObject go in EngineHost.LiveObjects())
			if (go.tag == "Enemy" || go.tag == "Friend" || go.tag == "MisilEnemigo") Object.Destroy(go);
		Play.Do("tilt -0.5", "wait 2", "tilt 0");
		// Three trucks are each shot once, and each is gone within 2.5 s; a destroyed object
		// compares equal to null.
		for (int i = 1; i <= 3; i++)
		{
			GameObject enemy = ParkedEnemy("Camion", "Vehiculo", -6);
			Play.Do("press space", "wait 2.5");
			Assert.True(enemy == null);
		}
		// Three kills in a row give the x3 combo.
		Assert.Equal("SCORE: 4", Play.Text("Score"));
		Assert.NotNull(Play.Find("Explosion(Clone)"));
		Assert.Equal("x3", Play.Text("ComboMultiplier"));
		Assert.Equal(3, SpawnerBehaviour.enemiesdestroyed);
		Assert.Contains("[Play Games] achievement YOUR_ACHIEVEMENT_ID_FIRST_ENEMY_DESTROYED: 1 steps", Play.Out);
		Assert.Equal(3, GameBehaviour.enemiesdestroyedinarow);
		// With the score at 100, the trucks-only achievement unlocks after a short wait and the
		// ships-only one does not.
		Score.score = 100;
		Play.Do("wait 0.1");
		Assert.Contains("[Play Games] achievement unlocked: YOUR_ACHIEVEMENT_ID_ONLY_TRUCKS", Play.Out);
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_ONLY_SHIPS", Play.Out);
		// After a shot that hits nothing, the combo text is empty 4.5 s later.
		Play.Do("press space", "wait 4.5");
		Assert.Equal("", Play.Text("ComboMultiplier"));

		// Seven presses leave five missiles in flight with all five ammo icons hidden; 4.5 s later
		// the fifth icon is back.
		for (int i = 0; i < 7; i++) Play.Do("press space");
		Assert.Equal(5, Count("MisilOvni(Clone)"));
		for (int i = 1; i <= 5; i++) Assert.False(Play.Find("missileft" + i).renderer.enabled);
		Play.Do("wait 4.5");
		Assert.True(Play.Find("missileft5").renderer.enabled);

		// A ship's missile hits the UFO: one life and the third icon go and a wreck replaces the
		// UFO. Four seconds later the UFO is back and the wreck is gone.
		ParkedEnemy("Barco", "Barco", -12).GetComponent<EnemyShooting>().ShootMissile();
		Play.Do("wait 3");
		Assert.Equal(2, Play.Game.lifes);
		Assert.Null(Play.Find("lifeicon3"));
		Assert.NotNull(Play.Find("UFODestroyed(Clone)"));
		Assert.Null(Ovni);
		Play.Do("wait 4");
		Assert.NotNull(Ovni);
		Assert.Null(Play.Find("UFODestroyed(Clone)"));
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void ItemsGiveLifeShieldFastShotOrPointsAndTheIndicatorRunsOutAfter15Seconds()
	{
		Play.ToMenu();
		Play.ToGame();
		// A combo of 2 on the 10, 5 and 2 point items gives (10 + 5 + 2) × 2 = 34.
		Score.combomultiplier = 2;
		Item("itempointsten");
		Item("itempointsfive");
		Item("itempointstwo");
		Item("itemextralife");
		Play.Do("wait 0.1");
		Assert.Equal(34, Score.score);
		// The extra life leaves 2 lives and a second icon, and counts one step toward its
		// achievement.
		Assert.Equal(2, Play.Game.lifes);
		Assert.NotNull(Play.Find("lifeicon2"));
		Assert.Contains("[Play Games] achievement YOUR_ACHIEVEMENT_ID_ITEM_EXTRA_LIFE: 1 steps", Play.Out);

		Item("itemfastshoot");
		Play.Do("wait 0.1");
		Assert.True(OvniBehaviour.fastshoot);
		Item("itemshield");
		Play.Do("wait 5");
		Assert.True(OvniBehaviour.shield);
		Assert.False(OvniBehaviour.fastshoot);
		Assert.True(Play.Find("OvniShield").renderer.enabled);
		Assert.Equal("ItemIndicatorIconShield", Play.Sprite("ItemIndicatorIcon"));
		Assert.InRange(Play.Find("ItemIndicatorBar").transform.localScale.x, 490, 510);

		// A hit on the shield costs nothing.
		ParkedEnemy("Camion", "Vehiculo", -6).GetComponent<EnemyShooting>().ShootMissile();
		Play.Do("wait 3");
		Assert.Equal(2, Play.Game.lifes);
		Assert.NotNull(Ovni);
		Assert.Contains("[Play Games] achievement YOUR_ACHIEVEMENT_ID_MISSILE_SHIELD: 1 steps", Play.Out);

		// About 15.6 s (5 + 0.1 + 3 + 7.5) have passed since the shield item, past its 15 s, so
		// the shield is off and the bar is hidden.
		Play.Do("wait 7.5");
		Assert.False(OvniBehaviour.shield);
		Assert.False(Play.Find("ItemIndicatorBar").renderer.enabled);
	}

	[Fact]
	public void LivesAreCappedAtTenAndALostLifeRespawnsUntilTheLastEndsTheGameOnce()
	{
		Play.ToMenu();
		Play.ToGame();
		GameBehaviour game = Play.Game;
		// Twelve extra lives stop at 10, with icons up to lifeicon10 only.
		for (int i = 0; i < 12; i++) game.AddLife();
		Assert.Equal(10, game.lifes);
		Assert.NotNull(Play.Find("lifeicon10"));
		Assert.Null(Play.Find("lifeicon11"));

		// A life lost with false removes the top icon and shows the English innocent sprite.
		// ovnistatus is 2, then 1 after 5 s, and the game goes on.
		game.SubsLife(false);
		Play.Do("wait 0.1");
		Assert.Equal(9, game.lifes);
		Assert.Null(Play.Find("lifeicon10"));
		Assert.Equal("innocent-destroyed-eng", Play.Sprite("InnocentDestroyed(Clone)"));
		Assert.Equal(2, OvniBehaviour.ovnistatus);
		Play.Do("wait 5");
		Assert.Equal(1, OvniBehaviour.ovnistatus);
		Assert.False(GameBehaviour.gameisover);

		// When the last life is lost with true, the game ends and the UFO is removed at once.
		game.lifes = 1;
		game.SubsLife(true);
		Play.Do("wait 0.1");
		Assert.True(GameBehaviour.gameisover);
		Assert.Null(Ovni);
		// A long frame (a phone's hitch) as the 3 seconds end: the game is still recorded once.
		Play.Do("wait 2.7");
		EngineHost.Frame(0.4f);
		Play.Do("wait 0.1");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Out, "sent to YOUR_LEADERBOARD_ID_HARD"));
	}

	[Fact]
	public void TheSpawnerStepsUpOneLevelPastEachTwentyKillsUpToSeven()
	{
		Play.ToMenu();
		Play.ToGame();
		SpawnerBehaviour spawner = Play.Find("Spawner").GetComponent<SpawnerBehaviour>();
		// 20 kills keep level 0, 21 give 1, 41 give 2, and 1000 stop at 7: one level past each 20
		// kills.
		SpawnerBehaviour.enemiesdestroyed = 20;
		Play.Do("wait 0.1");
		Assert.Equal(0, spawner.currentdifficulty);
		SpawnerBehaviour.enemiesdestroyed = 21;
		Play.Do("wait 0.1");
		Assert.Equal(1, spawner.currentdifficulty);
		SpawnerBehaviour.enemiesdestroyed = 41;
		Play.Do("wait 0.1");
		Assert.Equal(2, spawner.currentdifficulty);
		SpawnerBehaviour.enemiesdestroyed = 1000;
		Play.Do("wait 1");
		Assert.Equal(7, spawner.currentdifficulty);
	}

	[Fact]
	public void TheComboMultipliesTheSumFromTwoAndStopsAtTen()
	{
		Play.ToMenu();
		Play.ToGame();
		ScoreBehaviour score = Score;
		// After the first 10 the score is 10. One AddCombo still adds a plain 10, for 20 and no
		// text. Three more make 4, so +40 gives 60 and "x4". Twenty more cap at 10, and after the
		// reset 10 adds plainly, giving 70.
		score.SumScore(10);
		score.AddCombo();
		score.SumScore(10);
		Play.Do("wait 0.1");
		Assert.Equal(20, score.score);
		Assert.Equal("", Play.Text("ComboMultiplier"));
		for (int i = 0; i < 3; i++) score.AddCombo();
		score.SumScore(10);
		Play.Do("wait 0.1");
		Assert.Equal(60, score.score);
		Assert.Equal("x4", Play.Text("ComboMultiplierShadow"));
		for (int i = 0; i < 20; i++) score.AddCombo();
		Assert.Equal(10, score.combomultiplier);
		Assert.Contains("[Play Games] achievement ACHIEVEMENT_ID_IMPARABLE: 1 steps", Play.Out);
		score.ResetCombo();
		score.SumScore(10);
		Assert.Equal(70, score.score);
	}

	[Fact]
	public void J9PauseStopsTheGameInItsLanguageAndResumesAndEscapeLeaves()
	{
		Play.ToMenu();
		Play.Do("tap MNLANGESP");
		Play.ToGame();
		Play.Do("wait 2");
		// While paused the text is Spanish, timeScale is 0, Time.time is frozen and tilt no longer
		// moves the UFO. Tapping again removes the Pause object, and time runs again.
		Play.Do("tap PauseButton", "wait 0.1");
		Assert.Equal("Pausa", Play.Text("txPause"));
		Assert.Equal(0, Time.timeScale);
		float frozen = Time.time;
		Vector3 ufo = Ovni.transform.position;
		Play.Do("tilt 1", "wait 2", "tilt 0");
		Assert.Equal(frozen, Time.time);
		Assert.Equal(ufo.x, Ovni.transform.position.x);
		Play.Do("tap PauseButton", "wait 0.1");
		Assert.Null(Play.Find("Pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.time > frozen);

		// Escape from a game returns to the main menu, and the between-games ad counter reads 0.
		Play.Do("press escape", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Play.Global.showadsbetweengames);

		// Leaving by the exit button while paused leaves a menu that still works.
		Play.ToGame();
		Play.Do("tap PauseButton", "tap ExitButton", "wait 0.1");
		Play.ToGame();
	}

	[Fact]
	public void J10GameOverEntersTheScoreOnceSavesTotalsSendsLeaderboardsAndOffersAnotherGame()
	{
		Play.ToMenu();
		Play.ToGame();
		// 600 beats the top entry of 500, so it takes slot 9, 500 moves to slot 8, and the gold
		// star shows. The totals are saved as strings.
		Play.Game.enemies_destroyed = 4;
		Play.EndGame(600);
		GlobalDataBehaviour global = Play.Global;
		Assert.Equal(9, global.lastscoreposition);
		Assert.Equal("600", Play.Text("score"));
		Assert.Equal("GAME OVER", Play.Text("gameovertxt"));
		Assert.Equal("YOUR SCORE", Play.Text("yourscoretxtsdw"));
		Assert.Equal("gameoverstargold", Play.Sprite("gameoverstar"));
		Assert.StartsWith("600,", PlayerPrefs.GetString("score_data_9"));
		Assert.StartsWith("500,", PlayerPrefs.GetString("score_data_8"));
		Assert.Equal("600", PlayerPrefs.GetString("accumulated_score"));
		Assert.Equal("4", PlayerPrefs.GetString("accumulated_enemies_destroyed"));
		Assert.NotEqual("", PlayerPrefs.GetString("last_date_played"));
		Assert.Contains("[Play Games] score 600 sent to YOUR_LEADERBOARD_ID_HARD", Play.Out);
		Assert.Contains("[Play Games] achievement unlocked: YOUR_ACHIEVEMENT_ID_SCORE_500_HARD", Play.Out);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Out, "score 600 sent to YOUR_LEADERBOARD_ID_HARD"));

		// Play again starts a new game; a score of 120 gives the silver star and a total of 600 +
		// 120 = 720.
		Play.Do("tap btplayagain", "wait 0.5");
		Assert.Equal("Game", Application.loadedLevelName);
		Play.Do("wait 3");
		Play.EndGame(120);
		Assert.Equal("gameoverstarsilver", Play.Sprite("gameoverstar"));
		Assert.Equal("720", PlayerPrefs.GetString("accumulated_score"));
		Play.Do("tap btmainmenu", "wait 0.5", "tap MNLANGESP");
		Play.ToGame();
		// A third game of 10, in Spanish, shows no star object and Spanish titles.
		Play.EndGame(10);
		Assert.Null(Play.Find("gameoverstar"));
		Assert.Equal("FIN DE JUEGO", Play.Text("gameovertxtsdw"));
		Assert.Equal("PUNTUACIÓN", Play.Text("yourscoretxt"));
		Assert.Empty(EngineHost.errors);
	}
}
