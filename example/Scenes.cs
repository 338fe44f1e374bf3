// The objects of each scene and prefab, named as the scripts find them, built in code in place of
// Unity's scene and prefab files. The art is missing: pictures are blank placeholders.
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// Call this after EngineHost.Reset, which clears the scene and template tables. Prefab calls
	/// each builder at once and stores the result as the template for that path. So every prefab,
	/// including those of GamePrefabs, exists before the first scene loads, while each scene
	/// builder runs again on every load.
	/// </summary>
	public static void Register()
	{
		EngineHost.Scene("Splash", Splash);
		// The scene itself holds only a camera carrying MainMenuControl and the music object.
		EngineHost.Scene("MainMenu", () => { MainCamera().AddComponent<MainMenuControl>(); Music(); });
		EngineHost.Scene("Game", Game);
		EngineHost.Scene("GameOver", GameOverScene);
		EngineHost.Prefab("Prefabs/MainMenu", MainMenu);
		EngineHost.Prefab("Prefabs/Tutorial", Tutorial);
		EngineHost.Prefab("Prefabs/HighScores", HighScores);
		EngineHost.Prefab("Prefabs/Credits", Credits);
		EngineHost.Prefab("Prefabs/Loading", () =>
		{
			// Both texts start empty, so each gets its words here; the shadow sits 0.2 units right
			// and down, at z 1, further from the camera at z -10.
			GameObject root = Text("Loading", null, 0, -20, 10, 2);
			root.GetComponent<TextMesh>().text = "Loading...";
			root.AddComponent<Loading>();
			Text("txtLoadingsdw", root, 0.2f, -20.2f, 10, 2, 1).GetComponent<TextMesh>().text = "Loading...";
			return root;
		});
		EngineHost.Prefab("Prefabs/DBGPlayDisconnect", () =>
		{
			GameObject root = Obj("DBGPlayDisconnect", null, 0, 0);
			root.AddComponent<DBGPlayMessage>();
			// The message is left empty; its shadow is at z -1, one unit behind it.
			Text("txDBGPDMessage", root, 0, 0, 40, 10, -2);
			Text("txDBGPDMessageSdw", root, 0.2f, -0.2f, 40, 10, -1);
			return root;
		});
		GamePrefabs();
	}

	/// <summary>
	/// x, y and z are full positions rather than offsets, even for children (mnearth passes 22, -12
	/// itself). w and h become localScale, which the Renderer and Collider2D bounds use as the box
	/// size in world units. So w 12 and h 4 at (0, 14) cover x -6 to 6 and y 12 to 16.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y, float w = 1, float h = 1, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(w, h, 1);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Picture(string name, GameObject parent, float x, float y, float w = 1, float h = 1, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, w, h, z);
		// The sprite stays null, so Show lists no sprite name for it.
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, float w = 10, float h = 2, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, w, h, z);
		// The MeshRenderer gives the text an enabled flag that can hide it; Show marks such an
		// object hidden.
		go.AddComponent<TextMesh>();
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>A button: a box collider, a click sound and its script.</summary>
	static T Button<T>(GameObject go) where T : Component
	{
		// This box, sized by the object's scale, is what Physics2D.OverlapPoint finds under a tap;
		// where boxes overlap, the lowest z wins.
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		// Returning the added script lets a caller set its field in the same expression, as the
		// menu buttons do.
		return go.AddComponent<T>();
	}

	static GameObject MainCamera()
	{
		GameObject go = Obj("Main Camera", null, 0, 0, 1, 1, -10);
		// Camera.main finds the camera by this tag among live objects.
		go.tag = "MainCamera";
		// Half the view height: on the 1000-pixel screen a pixel is 2 * 25 / 1000 = 0.05 units, so
		// the world point (10, 5) lands on screen at (10 / 0.05 + 800, 5 / 0.05 + 500) = (1000,
		// 600).
		go.AddComponent<Camera>().orthographicSize = 25;
		return go;
	}

	/// <summary>
	/// Used by the MainMenu and Game scenes; GameOver makes its own music object with SetSound
	/// only.
	/// </summary>
	static void Music()
	{
		GameObject go = Obj("music", null, 0, 0);
		go.AddComponent<AudioSource>();
		go.AddComponent<BackGroundMusic>();
		go.AddComponent<SetSound>();
	}

	static void Splash()
	{
		GameObject global = Obj("GlobalData", null, 0, 0);
		GlobalDataBehaviour data = global.AddComponent<GlobalDataBehaviour>();
		// The analytics component shares the object with GlobalDataBehaviour and is handed to it
		// through this field.
		data.googleAnalytics = global.AddComponent<GoogleAnalyticsV3>();
		Obj("GooglePlayGames", null, 0, 0).AddComponent<myGooglePlayGames>();
		GameObject ads = Obj("AdsControl", null, 0, 0);
		ads.AddComponent<AdsControl>();
		// myChartBoost and myAdMob are children of AdsControl. A level load destroys only root
		// objects not kept on load, and destroying a root takes its children with it, so they go
		// or stay with AdsControl.
		Obj("myChartBoost", ads, 0, 0).AddComponent<myChartBoost>();
		Obj("myAdMob", ads, 0, 0).AddComponent<myAdMob>();
		Text("txadsinfo", ads, -30, -24, 10, 1, -5);
		MainCamera();
		// 80 by 50 at z 5 fills the whole view, behind objects at z 0.
		Picture("SplashScreen", null, 0, 0, 80, 50, 5).AddComponent<SplashScreenBehaviour>();
		Text("txInfo", null, 0, -20);
		Obj("FHC", null, 0, 0).AddComponent<Animator>();
	}

	static GameObject MainMenu()
	{
		GameObject root = Obj("MainMenu", null, 0, 0);
		root.AddComponent<AdjustLanguangeMenu>();
		// The four menu buttons get buttonaction 1 to 4, and BackButton uses 0. Each SDW text is a
		// shadow 0.2 units right and down, at z 1.
		Button<MenuButtonBehaviour>(Picture("MNPLAY", root, 0, 14, 12, 4)).buttonaction = 1;
		Button<MenuButtonBehaviour>(Text("MNHOWTOPLAY", root, 0, 8, 14, 2)).buttonaction = 2;
		Text("MNHOWTOPLAYSDW", root, 0.2f, 7.8f, 14, 2, 1);
		Button<MenuButtonBehaviour>(Text("MNHIGHSCORES", root, 0, 4, 14, 2)).buttonaction = 3;
		Text("MNHIGHSCORESSDW", root, 0.2f, 3.8f, 14, 2, 1);
		Picture("ADMIRATIONHS", root, 10, 4, 2, 2);
		Button<MenuButtonBehaviour>(Text("MNCREDITS", root, 0, 0, 14, 2)).buttonaction = 4;
		Text("MNCREDITSSDW", root, 0.2f, -0.2f, 14, 2, 1);
		Button<btDifficulty>(Text("MNDIFFICULTY", root, 0, -4, 14, 2));
		Text("MNDIFFICULTYSdw", root, 0.2f, -4.2f, 14, 2, 1);
		Button<LanguageSettings>(Picture("MNLANGENG", root, -34, 20, 3, 3)).language = "eng";
		Button<LanguageSettings>(Picture("MNLANGESP", root, -29, 20, 3, 3)).language = "esp";
		Button<SoundSettings>(Picture("MNSOUND", root, 29, 20, 3, 3));
		Button<MusicSetting>(Picture("MNMUSIC", root, 34, 20, 3, 3));
		Text("txQuality", root, -24, -10, 10, 2);
		Text("txQualitySdw", root, -23.8f, -10.2f, 10, 2, 1);
		// For i = 0, 1 and 2, the buttons sit at x -30, -24 and -18, each with a selectquality bar
		// three units below it, and qualityvalue is the index.
		for (int i = 0; i < 3; i++)
		{
			Picture("selectquality" + i, root, -30 + 6 * i, -16, 5, 1);
			Button<SelectQuality>(Picture("btquality" + i, root, -30 + 6 * i, -13, 5, 2)).qualityvalue = i;
		}
		// mnearth and txonline are children of this button, so they go with it. They lie inside
		// its 12 by 3 box (x 20 to 32) but have no collider, so a tap on them reaches mnonline.
		GameObject online = Picture("mnonline", root, 26, -12, 12, 3);
		Button<MNOnlineService>(online);
		Picture("mnearth", online, 22, -12, 2, 2);
		Text("txonline", online, 28, -12, 6, 2);
		Button<btOnlineAchievements>(Picture("mnachievements", root, 22, -18, 4, 4));
		Button<btOnlineScoresBehaviour>(Picture("mnleaderboards", root, 28, -18, 4, 4));
		Button<btexit>(Picture("btexit", root, 34, -22, 4, 3));
		return root;
	}

	static GameObject BackButton(GameObject root)
	{
		// Shared by the Tutorial, HighScores and Credits prefabs; returning the root lets a
		// builder end with return BackButton(root).
		Button<MenuButtonBehaviour>(Picture("btmenuback", root, 0, -22, 6, 3)).buttonaction = 0;
		return root;
	}

	static GameObject Tutorial()
	{
		GameObject root = Obj("Tutorial", null, 0, 0);
		root.AddComponent<TutorialControl>();
		Text("TutorialTitletxt", root, 0, 22, 20, 2);
		Text("TutorialTitletxtSdw", root, 0.2f, 21.8f, 20, 2, 1);
		// Texts per page: one, two, three and seven, named like TutorialP04Text07. y is 17 - 5t,
		// so the seventh text sits at -18. The pages are TutorialPage01 to TutorialPage04, all at
		// the origin.
		int[] texts = { 1, 2, 3, 7 };
		for (int p = 1; p <= 4; p++)
		{
			GameObject page = Obj("TutorialPage0" + p, root, 0, 0);
			page.AddComponent<TutorialPage>().Page = p;
			for (int t = 1; t <= texts[p - 1]; t++) Text("TutorialP0" + p + "Text0" + t, page, 0, 17 - 5 * t, 30, 4);
		}
		// The arrows move the step by -1 and +1.
		Button<TutorialStepChange>(Picture("btback", root, -30, -20, 4, 3)).stepincrement = -1;
		Button<TutorialStepChange>(Picture("btforward", root, 30, -20, 4, 3)).stepincrement = 1;
		return BackButton(root);
	}

	static GameObject HighScores()
	{
		GameObject root = Obj("HighScores", null, 0, 0);
		root.AddComponent<PrintHighScores>();
		// Rows at y 21 - 4i: row 1 at 17, row 10 at -19.
		for (int i = 1; i <= 10; i++)
		{
			Text("hspoints" + i, root, -6, 21 - 4 * i, 8, 2);
			Text("hsdate" + i, root, 8, 21 - 4 * i, 12, 2);
		}
		return BackButton(root);
	}

	static GameObject Credits()
	{
		GameObject root = Obj("Credits", null, 0, 0);
		root.AddComponent<CreditsLanguage>();
		// txS01 to txS06 at y 16, 11 and on down to -9.
		for (int i = 1; i <= 6; i++) Text("txS0" + i, root, -10, 21 - 5 * i, 16, 2);
		Button<OpenURLCredits>(Text("txURL", root, 12, -14, 16, 2)).URL = "https://example.org/credits";
		return BackButton(root);
	}

	static void Game()
	{
		MainCamera();
		// The background carries GameBehaviour and sits at z 10, behind every other object in the
		// scene.
		Picture("fondo", null, 0, 0, 80, 50, 10).AddComponent<GameBehaviour>();
		GameObject score = Text("Score", null, -30, 23, 10, 2);
		score.AddComponent<Animator>();
		score.AddComponent<ScoreBehaviour>();
		Text("ScoreShadow", null, -29.8f, 22.8f, 10, 2, 1);
		Text("ComboMultiplier", null, -20, 23, 4, 2);
		Text("ComboMultiplierShadow", null, -19.8f, 22.8f, 4, 2, 1);
		GameObject missiles = Obj("MissilesLeft", null, -30, 19);
		// The icons sit at x -31.5 + 1.5i: -30, -28.5, -27, -25.5 and -24.
		for (int i = 1; i <= 5; i++) Picture("missileft" + i, missiles, -31.5f + 1.5f * i, 19, 1, 1.5f);
		GameObject indicator = Obj("ItemIndicator", null, -30, 16);
		indicator.AddComponent<ItemIndicatorBehaviour>();
		indicator.AddComponent<AudioSource>();
		Picture("ItemIndicatorIcon", indicator, -29, 16, 1.5f, 1.5f);
		// The bar starts hidden; its background copy at z 1 stays shown.
		Picture("ItemIndicatorBar", indicator, -24, 16, 8, 1).renderer.enabled = false;
		Picture("ItemIndicatorBGBar", indicator, -24, 16, 8, 1, 1);
		Button<PauseButtonBehaviour>(Picture("PauseButton", null, 36, 22, 2, 2));
		Button<btbackmenu>(Picture("ExitButton", null, 32, 22, 2, 2));
		Obj("Spawner", null, 0, 0).AddComponent<SpawnerBehaviour>();
		Music();
		GameObject scenery = Obj("Scenery", null, 0, 0);
		scenery.AddComponent<AdjustQuality>();
		// All eight pictures sit at the origin, 1 by 1, at z 9.
		foreach (string part in new[] { "NubesFijas", "HumoVolcan", "Nubes", "BurbujasMar", "ola01", "ola02", "ola03", "sol02" })
			Picture(part, scenery, 0, 0, 1, 1, 9);
		// These lookups must come after the loop has made the objects, and they take the first
		// object found with each name.
		GameObject.Find("ola01").AddComponent<Animator>();
		GameObject.Find("sol02").AddComponent<Animator>();
	}

	static void GameOverScene()
	{
		// The GameOver script rides on the camera.
		MainCamera().AddComponent<GameOver>();
		// The window's texts are its children but pass their own full positions; the star and both
		// buttons are roots outside it.
		GameObject window = Obj("GameOver", null, 0, 5);
		Text("gameovertxt", window, 0, 16, 20, 3);
		Text("gameovertxtsdw", window, 0.2f, 15.8f, 20, 3, 1);
		Text("yourscoretxt", window, 0, 9);
		Text("yourscoretxtsdw", window, 0.2f, 8.8f, 10, 2, 1);
		Text("score", window, 0, 4);
		Picture("gameoverstar", null, 12, 4, 4, 4);
		Button<GameOverButtonBehaviour>(Picture("btmainmenu", null, -10, -12, 8, 3)).buttonaction = 0;
		Button<GameOverButtonBehaviour>(Picture("btplayagain", null, 10, -12, 8, 3)).buttonaction = 1;
		// This music object has only SetSound, with no AudioSource or BackGroundMusic.
		Obj("music", null, 0, 0).AddComponent<SetSound>();
	}

	static void GamePrefabs()
	{
		EngineHost.Prefab("Prefabs/Ovni", () =>
		{
			// The template sits at y 36, above the view's top edge at y 25.
			GameObject ovni = Picture("Ovni", null, 0, 36, 4, 2);
			ovni.tag = "Player";
			// Made a Button, the ship gets a collider and an AudioSource besides OvniBehaviour;
			// the shield child starts hidden at z -1, in front of it.
			Button<OvniBehaviour>(ovni);
			Picture("OvniShield", ovni, 0, 36, 5, 3, -1).renderer.enabled = false;
			return ovni;
		});
		EngineHost.Prefab("Prefabs/lifeicon", () => Picture("lifeicon", null, 0, 0, 1.5f, 1.5f));
		EngineHost.Prefab("Prefabs/MisilOvni", () =>
		{
			GameObject missile = Picture("MisilOvni", null, 0, 0, 0.5f, 1);
			missile.AddComponent<BoxCollider2D>();
			missile.AddComponent<MisilOvniBehaviour>();
			return missile;
		});
		EngineHost.Prefab("Prefabs/MisilEnemigo", () =>
		{
			GameObject missile = Picture("MisilEnemigo", null, 0, 0, 0.5f, 1);
			// Only the enemy missile is tagged; the player's missile above has none.
			missile.tag = "MisilEnemigo";
			missile.AddComponent<BoxCollider2D>();
			missile.AddComponent<MisilEnemigoBehaviour>();
			return missile;
		});
		EngineHost.Prefab("Prefabs/Explosion", () =>
		{
			GameObject explosion = Picture("Explosion", null, 0, 0, 2, 2);
			explosion.AddComponent<ExplosionBehaviour>();
			return explosion;
		});
		EngineHost.Prefab("Prefabs/item", () =>
		{
			GameObject item = Picture("item", null, 0, 0, 1.5f, 1.5f);
			// As a Button, the item gets a collider and an AudioSource along with ItemBehaviour.
			Button<ItemBehaviour>(item);
			return item;
		});
		EngineHost.Prefab("Prefabs/GetReady", () =>
		{
			// The banners sit at z -3, and only GetReady carries a script.
			GameObject banner = Picture("GetReady", null, 0, 5, 20, 4, -3);
			banner.AddComponent<GetReadyBehaviour>();
			return banner;
		});
		EngineHost.Prefab("Prefabs/UFODestroyed", () => Picture("UFODestroyed", null, 0, 5, 20, 4, -3));
		EngineHost.Prefab("Prefabs/InnocentDestroyed", () => Picture("InnocentDestroyed", null, 0, 5, 20, 4, -3));
		EngineHost.Prefab("Prefabs/Pause", () =>
		{
			GameObject pause = Obj("Pause", null, 0, 0);
			pause.AddComponent<Pause>();
			Text("txPause", pause, 0, 0, 10, 3, -4);
			Text("txPauseSdw", pause, 0.2f, -0.2f, 10, 3, -3);
			return pause;
		});
		// Cars on the road, ships on the sea surface, submarines below (their depth is set by the spawner).
		Vehicle("Camion", "Enemy", -6);
		Vehicle("Ambulancia", "Friend", -6);
		// Rotated variants share the tag and depth of the upright ship.
		foreach (string ship in new[] { "Barco", "BarcoRotado" }) Vehicle(ship, "Enemy", -12);
		foreach (string ship in new[] { "BarcoActivistas", "BarcoActivistasRotado" }) Vehicle(ship, "Friend", -12);
		Vehicle("Submarino", "Enemy", -20);
		Vehicle("Batiscafo", "Friend", -20);
	}

	/// <summary>
	/// The lambda runs inside Prefab during this call, so it uses this call's name, tag and y.
	/// Enemy vehicles also get an AudioSource and EnemyShooting, and Friend vehicles get neither.
	/// </summary>
	static void Vehicle(string name, string tag, float y)
	{
		EngineHost.Prefab("Prefabs/" + name, () =>
		{
			GameObject vehicle = Picture(name, null, 0, y, 5, 2);
			vehicle.tag = tag;
			vehicle.AddComponent<BoxCollider2D>();
			vehicle.AddComponent<VehiclesBehaviour>();
			if (tag == "Enemy")
			{
				vehicle.AddComponent<AudioSource>();
				vehicle.AddComponent<EnemyShooting>();
			}
			// A bare child at the vehicle's own position.
			Obj("ParticulaMovimiento", vehicle, 0, y);
			return vehicle;
		});
	}
}
