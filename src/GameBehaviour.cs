/*
 * Runs one play session. It sets the screen limits, spawns the player after a get-ready step,
 * tracks lives and destroyed targets, and after the last life records the result and loads the
 * game over scene. Start fills the lives and requests a first spawn. Update redoes the layout on
 * resolution change, checks in-game achievements and starts OvniRespawnControl whenever
 * mustcreatenewplayer is set. SubsLife either schedules that flag or starts GameOver, which writes
 * score and totals into the shared GlobalDataBehaviour data, reports them to googlesocial and
 * saves.
 */
using UnityEngine;
using System.Collections;

public class GameBehaviour : MonoBehaviour {
	
		private float oldscreenwidth, oldscreenheight; 
		/// <summary>
		/// Screen-pixel bounds of the play area. They are static so other scripts can read them
		/// without a reference, and they are recomputed at start and on each resolution change.
		/// </summary>
		public static float rightlimit,toplimit,bottomlimit;
		public static float leftlimit=0;

		public int lifes;
		public int maxlifes;
		/// <summary>
		/// 1 for hard and 3 when startwithmorelifes is set; GameOver uses it to choose the hard or
		/// easy leaderboard.
		/// </summary>
		private int initiallifes;

		/// <summary>
		/// A spawn request: Update clears it and starts OvniRespawnControl(true), so the spawn
		/// happens on the next unpaused frame.
		/// </summary>
		private bool mustcreatenewplayer;
		public static bool gameisover;
		public bool shootedfirstmissile;
		public int enemies_destroyed;
		public int innocents_destroyed;

		private ScoreBehaviour scorebehavior;
		private GameObject gocausedead;

		//Data & Achievements & Ads
		private GlobalDataBehaviour globaldata;
		private myGooglePlayGames googlesocial;

		/// <summary>
		/// Earned flags stop an achievement from unlocking twice in one game. Destroyed flags, set
		/// by SetEnemyDestroyedType, mark the kinds of target hit so far and rule out the
		/// single-kind achievements.
		/// </summary>
		private bool earnedonlytrucks;
		private bool truckdestroyed;
		private bool earnedonlyships;
		private bool shipdestroyed;
		private bool earnedonlysubmarines;
		private bool submarinedestroyed;
		private bool otherdestroyed;
		public static int enemiesdestroyedinarow;
		public bool earnedenemiesdestroyedinarow;
		
		// Use this for initialization
		void Start () {

			GetGameLimits();
			Debug.Log("Top = " + toplimit + " - Bottom = " + bottomlimit + " - Left = " + leftlimit + " - Right = " + rightlimit);

			gameisover=false;
			mustcreatenewplayer=true;
			scorebehavior = GameObject.Find("Score").GetComponent<ScoreBehaviour>();
			globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
			globaldata.lastscoreposition=-1;
			globaldata.lastscore=0;
			globaldata.GALogScreen("Game (" + (globaldata.startwithmorelifes?"Easy":"Hard") + ")");
			googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
			enemiesdestroyedinarow=0;

			maxlifes=10;
			initiallifes=1;
			if (globaldata.startwithmorelifes)
			{
				initiallifes=3;
			}
			for (int i=0;i<initiallifes;i++)
			{
				AddLife();
			}


		}
		
		// Update is called once per frame
		void Update () {

			// The old size starts at 0, so this is true on the first frame and gives the HUD its
			// first layout.
			if (ResolutionChanged())
			{
				GetGameLimits();
				OrganizeObjectsInScreen();
			}


			// While paused, the achievement checks, the pending spawn and the Escape key all wait.
			if (PauseButtonBehaviour.gamepaused) return;


			// Only trucks: 100 points with no ship, submarine or other kind destroyed. It does not
			// unlock while disconnected, but it can still unlock later in the same game.
			if ((!earnedonlytrucks) && (!shipdestroyed) && (!submarinedestroyed) && (!otherdestroyed) && (scorebehavior.score>=100) && (googlesocial.connected())) {
				googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ONLY_TRUCKS");
				earnedonlytrucks = true;
			}
			if ((!earnedonlyships) && (!truckdestroyed) && (!submarinedestroyed) && (!otherdestroyed) && (scorebehavior.score>=100) && (googlesocial.connected())) {
				googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ONLY_SHIPS");
				earnedonlyships = true;
			}
			if ((!earnedonlysubmarines) && (!truckdestroyed) && (!shipdestroyed) && (!otherdestroyed) && (scorebehavior.score>=60) && (googlesocial.connected())) {
				googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ONLY_SUBMARINES");
				earnedonlysubmarines = true;
			}
			if ((!earnedenemiesdestroyedinarow) && (enemiesdestroyedinarow>6) && (googlesocial.connected())) {
				googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ENEMIES_IN_A_ROW");
				earnedenemiesdestroyedinarow=true;
			}

			if (mustcreatenewplayer)
			{
				mustcreatenewplayer=false;
				StartCoroutine(OvniRespawnControl(true));
			}

			// Leaving mid-game also counts toward the between-games ad countdown.
			if (Input.GetKey(KeyCode.Escape)) 
			{
				globaldata.showadsbetweengames-=1;
				Application.LoadLevel("MainMenu");
			}

		
		}

		/// <summary>
		/// After 3 seconds showing the death sprite, stores the result, reports it, saves and loads
		/// the game over scene, which reads lastscore and lastscoreposition.
		/// </summary>
		IEnumerator GameOver(){
			yield return new WaitForSeconds(3);

			globaldata.showadsbetweengames-=1;

			if (gocausedead!=null) Destroy(gocausedead);

			// The entry is points,date with the date as DateTime.ToBinary text, the format
			// GetScorePoints and GetScoreDate parse. The result is 9 for a new best and -1 if the
			// score did not enter the table.
			globaldata.lastscoreposition = globaldata.gamedata.AddNewScore(scorebehavior.score.ToString()+","+System.DateTime.Now.ToBinary().ToString());
			globaldata.lastscore = scorebehavior.score;
			globaldata.gamedata.accumulated_score+=scorebehavior.score;
			globaldata.gamedata.accumulated_enemies_destroyed+=enemies_destroyed;
			globaldata.gamedata.accumulated_innocents_destroyed+=innocents_destroyed;
			globaldata.gamedata.SetLastDatePlayed();

			if (googlesocial.connected()){
				if (initiallifes==1){ 
					googlesocial.SubmitScore(globaldata.lastscore, "YOUR_LEADERBOARD_ID_HARD");
				} else {
					googlesocial.SubmitScore(globaldata.lastscore, "YOUR_LEADERBOARD_ID_EASY");
				}
				googlesocial.SubmitScore(globaldata.gamedata.accumulated_score, "YOUR_LEADERBOARD_ID_ACCUMULATED_POINTS");
				googlesocial.SubmitScore(globaldata.gamedata.accumulated_enemies_destroyed, "YOUR_LEADERBOARD_ID_ACCUMULATED_ENEMIES");
				googlesocial.SubmitScore(globaldata.gamedata.accumulated_innocents_destroyed, "YOUR_LEADERBOARD_ID_ACCUMULATED_INNOCENTS");

                googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_GAMES_PLAYED_1", 1);
                googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_GAMES_PLAYED_2", 1);

				if (globaldata.lastscore>50) {
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_50");
				}
				if (globaldata.lastscore>500) {
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_500");
				}
				if ((globaldata.lastscore>500)&&(initiallifes==1)) {
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_500_HARD");
				}
				if (globaldata.gamedata.LocalLeaderBoardIsFull()){
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_LOCAL_LEADERBOARD_FULL");
				}
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_TOTAL_POINTS", (int)globaldata.lastscore);
				// Only whole fives are sent and the remainder is saved for the next game. Example:
				// a score of 12 plus 4 carried is 16, so 3 is sent and 1 is carried.
				int tmppointstosend = ((int)globaldata.lastscore + globaldata.gamedata.remaining_score_achievement_1)/5;
				globaldata.gamedata.remaining_score_achievement_1 = ((int)globaldata.lastscore + globaldata.gamedata.remaining_score_achievement_1)%5;
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_TOTAL_POINTS_BY_FIVE", tmppointstosend);
				if (globaldata.lastscore<1) {
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ZERO_SCORE");
				}
				if (globaldata.gamedata.consecutive_days_played>5){
					googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_CONSECUTIVE_DAYS");
				}
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_ENEMIES_DESTROYED_1", enemies_destroyed);
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_ENEMIES_DESTROYED_2", enemies_destroyed);
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_INNOCENTS_DESTROYED_1", innocents_destroyed);
				googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_INNOCENTS_DESTROYED_2", innocents_destroyed);

				System.DateTime Today = System.DateTime.Now;
				if (Today.Day==14) {
                    googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_DAY_14");
				}
				if (Today.Day==31) {
                    googlesocial.UnlockAchievement("YOUR_ACHIEVEMENT_ID_DAY_31");
				}
			}

			globaldata.gamedata.SaveGameData();

			Application.LoadLevel("GameOver");
		}

		/// <summary>
		/// Starts from the full screen in pixels and narrows left and right to this object's
		/// renderer where it lies inside the screen; top and bottom stay at the screen edges.
		/// </summary>
		private void GetGameLimits() {
			bottomlimit=000;
			toplimit=Screen.height;
			leftlimit=000;
			rightlimit=Screen.width;

			// Example: a renderer from pixel 50 to 430 on a 480-wide screen gives leftlimit 50 and
			// rightlimit 430.
			float tmplimit = Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.min.x,0,0)).x;
			if (tmplimit > leftlimit)
			{
				leftlimit=tmplimit;
			}
			tmplimit = Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.max.x,0,0)).x;
			if (tmplimit < rightlimit)
			{
				rightlimit=tmplimit;
			}


		}
		private bool ResolutionChanged() {
			bool tmpresolutionchanged=false;
			if ((oldscreenwidth!=Screen.width)||(oldscreenheight!=Screen.height)) {
				oldscreenwidth=Screen.width; oldscreenheight=Screen.height;
				tmpresolutionchanged=true;
			}
			return tmpresolutionchanged;
		}
		/// <summary>
		/// Places the HUD from the limits: the score 5 pixels inside the left limit, the other
		/// indicators aligned with it, and pause and exit at the right. Expects lifeicon1 to
		/// lifeicon{lifes} to exist.
		/// </summary>
		private void OrganizeObjectsInScreen() {

			var goscore = GameObject.Find("Score");
			var pos = goscore.transform.position;
			pos.x = Camera.main.ScreenToWorldPoint(new Vector3(leftlimit+5,0,0)).x;
			goscore.transform.position=pos;

			for (int i=0;i<lifes;i++)
			{
				var golifecontroller = GameObject.Find("lifeicon" + (i+1));
				// Icon i is centred (i+0.5) icon widths right of the score's left edge and 0.05
				// units below the score. So the first icon sits at half a width and the second at
				// one and a half.
				pos = new Vector3(goscore.transform.renderer.bounds.min.x+golifecontroller.transform.renderer.bounds.size.x*(i+.5f), goscore.transform.renderer.bounds.min.y-.05f, golifecontroller.transform.position.z);
				golifecontroller.transform.position=pos;
			}

			var gomissilescontroller = GameObject.Find("MissilesLeft");
			pos = new Vector3(goscore.transform.position.x, gomissilescontroller.transform.position.y, gomissilescontroller.transform.position.z-0f);
			gomissilescontroller.transform.position=pos;

			var goitemsindicator = GameObject.Find("ItemIndicator");
			pos = new Vector3(goscore.transform.position.x,goitemsindicator.transform.position.y, goitemsindicator.transform.position.z);
			goitemsindicator.transform.position=pos;

			var gopausebtn = GameObject.Find("PauseButton");
			pos = gopausebtn.transform.position;
			// Subtracting half the width puts the button's right edge 5 pixels inside the right
			// limit.
			pos.x = Camera.main.ScreenToWorldPoint(new Vector3(rightlimit-5,0,0)).x - gopausebtn.renderer.bounds.size.x/2;
			gopausebtn.transform.position=pos;

			var goexitbtn = GameObject.Find("ExitButton");
			pos = goexitbtn.transform.position;
			pos.x = Camera.main.ScreenToWorldPoint(new Vector3(rightlimit-20,0,0)).x - goexitbtn.renderer.bounds.size.x*3/2;
			goexitbtn.transform.position=pos;
		}

		/// <summary>
		/// Ignored at maxlifes. Icons are named by count (lifeicon1, lifeicon2 and so on), which is
		/// how SubsLife and the layout find them.
		/// </summary>
		public void AddLife() {
			if (lifes<maxlifes) {
				lifes+=1;
				var newlifeicon = (GameObject)Instantiate(Resources.Load("Prefabs/lifeicon"));
				newlifeicon.name = "lifeicon" + lifes;
				OrganizeObjectsInScreen();
			}
		}

		public void SubsLife(bool isufodestroyed) {
			Destroy(GameObject.Find("lifeicon"+lifes));
			lifes-=1;
			GameObject.Find("ItemIndicator").GetComponent<ItemIndicatorBehaviour>().StartItem("none");

			// true shows the UFO-destroyed sprite and removes the player object named Ovni; false
			// shows the innocent-destroyed sprite and does not remove it here. The sprite is kept
			// in gocausedead so the respawn or GameOver can remove it.
			if(isufodestroyed){
				gocausedead = (GameObject)Instantiate(Resources.Load("Prefabs/UFODestroyed"));
				gocausedead.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/ufo-destroyed-" + globaldata.gamedata.language);
				OvniBehaviour.ovnistatus=2;
				Destroy(GameObject.Find("Ovni"));
			} else {
				gocausedead = (GameObject)Instantiate(Resources.Load("Prefabs/InnocentDestroyed"));
				gocausedead.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/innocent-destroyed-" + globaldata.gamedata.language);
				OvniBehaviour.ovnistatus = 2;
			}
			// At zero lives the game over starts, once; otherwise a respawn follows after a
			// delay.
			if (lifes<1) {
				gameisover=true;
				StartCoroutine(GameOver());
			} else {
				StartCoroutine(OvniRespawnControl(false));
			}
		}

		/// <summary>
		/// With create, clears the death sprite, shows the get-ready sprite and after 1 second
		/// spawns the player, named Ovni so SubsLife can find it. Without create, waits 3 seconds
		/// and sets mustcreatenewplayer so Update calls back with create.
		/// </summary>
		IEnumerator OvniRespawnControl(bool create){
			if (create)
			{
				if (gocausedead!=null) Destroy(gocausedead);
				var getready = (GameObject)Instantiate(Resources.Load("Prefabs/GetReady"));
				getready.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/getready-" + globaldata.gamedata.language);
				yield return new WaitForSeconds(1);
				var ovni = (GameObject)Instantiate(Resources.Load("Prefabs/Ovni"));
				ovni.name = "Ovni";
			} else {
				yield return new WaitForSeconds(3);
				mustcreatenewplayer=true;
			}
			yield break;
		}

		public void IncreaseAchievementMissil(bool shield){
			if (googlesocial.connected()) {
				if (shield) {
					googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_MISSILE_SHIELD", 1);
				} else {
					googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_MISSILE", 1);
				}
			}
		}
		public void IncreaseAchievementFirstDestroyed(bool enemy){
			string tmpachievement;
			if (enemy) {
                tmpachievement = "YOUR_ACHIEVEMENT_ID_FIRST_ENEMY_DESTROYED";
			} else {
                tmpachievement = "YOUR_ACHIEVEMENT_ID_FIRST_INNOCENT_DESTROYED";
			}
            googlesocial.IncreaseAchievement(tmpachievement, 1);
		}
		/// <summary>
		/// An unlisted item name leaves the string empty, so only the combo check below can
		/// increment anything.
		/// </summary>
		public void IncreaseAchievementItem(string itemname){
			string tmpachievement=string.Empty;
			if (googlesocial.connected()) {
				switch(itemname) {
				case "itempointstwo":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_POINTS_TWO";
					break;
				case "itempointsfive":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_POINTS_FIVE";
					break;
				case "itempointsten":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_POINTS_TEN";
					break;
				case "itemshield":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_SHIELD";
					break;
				case "itemfastshoot":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_FAST_SHOOT";
					break;
				case "itemextralife":
					tmpachievement = "YOUR_ACHIEVEMENT_ID_ITEM_EXTRA_LIFE";
					break;
				} 
				if (tmpachievement!=string.Empty) googlesocial.IncreaseAchievement(tmpachievement, 1);

				// A ten-point item taken while the multiplier is exactly 10 also counts for the
				// combo achievement.
				if ((itemname=="itempointsten") && (scorebehavior.combomultiplier==10))
				{
					googlesocial.IncreaseAchievement("YOUR_ACHIEVEMENT_ID_COMBO_TEN", 1);
				}
			}
		}

		/// <summary>
		/// Vehiculo, Barco and Submarino set their own flags, and any other name sets
		/// otherdestroyed, which rules out all three single-kind achievements. Every call raises
		/// the in-a-row counter.
		/// </summary>
		public void SetEnemyDestroyedType(string enemyname){
			switch (enemyname){			
			case "Vehiculo": truckdestroyed=true; break;
			case "Barco": shipdestroyed=true;break;
			case "Submarino": submarinedestroyed=true;break;
			default: otherdestroyed=true;break;
			}
			enemiesdestroyedinarow=enemiesdestroyedinarow+1;
		}

}
