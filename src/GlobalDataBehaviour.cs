/*
 * Keeps state that outlives scene loads: the mode choice, the last game's score and table
 * position, the ad countdown, and a GameData object persisted through PlayerPrefs. Start loads the
 * saved data and saves it back at once, so migration and the flipped startad value are stored even
 * if no game is played. GameData holds settings, lifetime totals and a ten-entry local score table
 * kept in ascending order.
 */
using UnityEngine;

public class GlobalDataBehaviour : MonoBehaviour {
	/// <summary>
	/// Games from one between-games ad to the next; AdsControl resets the countdown to it.
	/// </summary>
	public const int gamestoads = 2;
	public bool startwithmorelifes;
	/// <summary>
	/// -1 means the last score did not enter the local table; otherwise this is its index, with 9
	/// the best.
	/// </summary>
	public int lastscoreposition;
	public long lastscore;
	/// <summary>
	/// Lowered by one for each game ended or left; the game over screen shows its ad once this is
	/// below 1.
	/// </summary>
	public int showadsbetweengames;
	public bool juststartedappforads;
	public GameData gamedata;
	public GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start () {
		//No destruir al cargar otra escena
		DontDestroyOnLoad(this.gameObject);
		
		//Datos
		gamedata = new GameData();
		gamedata.LoadGameData();
		gamedata.SaveGameData();
		
		startwithmorelifes = false;
		lastscoreposition = -1;
		showadsbetweengames = 1;
		juststartedappforads = true;
		
		googleAnalytics.StartSession();
	}
	
	void Update () {
	
	}

	public void GALogScreen(string screenname){
		googleAnalytics.LogScreen(screenname);
	}
	public void GALogEvent(string category, string action, string label, long value){
		googleAnalytics.LogEvent(category, action, label, value);
	}

	 public class GameData {
		public int migratedata001 = 1;
		public string language = "eng";
		public int sound = 1;
		public int music = 1;
		public int quality = 2;
		public string[] score_data;
		public int autologongoogleplay = 0;
		public int startad = 1;
		public long accumulated_score = 0;
		public long accumulated_enemies_destroyed = 0;
		public long accumulated_innocents_destroyed = 0;
		public int remaining_score_achievement_1 = 0;
		public string last_date_played = string.Empty;
		public int consecutive_days_played = 0;

		public GameData() {
			migratedata001 = 1;
			switch (Application.systemLanguage) {
			case SystemLanguage.Spanish: case SystemLanguage.Catalan: case SystemLanguage.Basque:
				language = "esp";
				break;
			default:
				language = "eng";
				break;
			}
			sound = 1;
			score_data = new string[10];
			for (int i=0; i<score_data.Length; i++) {
				score_data[i] = (50*(i+1)).ToString()+",<none>";
			}
			accumulated_score = 0;
			accumulated_enemies_destroyed = 0;
			accumulated_innocents_destroyed = 0;
			remaining_score_achievement_1 = 0;
			last_date_played = string.Empty;
			consecutive_days_played = 0;
			startad = 1;
		}
		public void LoadGameData() {
			// Migration runs while the stored flag is 1 or absent. It must run before the totals
			// below are read as strings.
			if (PlayerPrefs.HasKey("migratedata001")) migratedata001 = PlayerPrefs.GetInt("migratedata001");
			if (migratedata001==1) MigrateData001();

			if (PlayerPrefs.HasKey("language")) language = PlayerPrefs.GetString("language");
			if (PlayerPrefs.HasKey("sound")) sound = PlayerPrefs.GetInt("sound");
			if (PlayerPrefs.HasKey("music")) music = PlayerPrefs.GetInt("music");
			if (PlayerPrefs.HasKey("quality")) quality = PlayerPrefs.GetInt("quality");
			for (int i=0; i<10;i++){
				if (PlayerPrefs.HasKey("score_data_"+i)) score_data[i] = PlayerPrefs.GetString("score_data_"+i);
			}
			// Sorting here lets AddNewScore and the game over star rely on ascending order
			// whatever was stored.
			SortScores();
			string tmpvalue;
			if (PlayerPrefs.HasKey("accumulated_score")) {
				tmpvalue = PlayerPrefs.GetString("accumulated_score");
				accumulated_score = StringToLong(tmpvalue);
			}
			if (PlayerPrefs.HasKey("accumulated_enemies_destroyed")) {
				tmpvalue = PlayerPrefs.GetString("accumulated_enemies_destroyed");
				accumulated_enemies_destroyed = StringToLong(tmpvalue);
			}
			if (PlayerPrefs.HasKey("accumulated_innocents_destroyed")) {
				tmpvalue = PlayerPrefs.GetString("accumulated_innocents_destroyed");
				accumulated_innocents_destroyed = StringToLong(tmpvalue);
			}
			if (PlayerPrefs.HasKey("remaining_score_achievement_1")) remaining_score_achievement_1 = PlayerPrefs.GetInt("remaining_score_achievement_1");
			if (PlayerPrefs.HasKey("remaining_score_achievement_2")) remaining_score_achievement_1 = PlayerPrefs.GetInt("remaining_score_achievement_2");
			if (PlayerPrefs.HasKey("last_date_played")) last_date_played = PlayerPrefs.GetString("last_date_played");
			if (PlayerPrefs.HasKey("consecutive_days_played")) consecutive_days_played = PlayerPrefs.GetInt("consecutive_days_played");
			if (PlayerPrefs.HasKey("autologongoogleplay")) autologongoogleplay = PlayerPrefs.GetInt("autologongoogleplay");
			if (PlayerPrefs.HasKey("startad")) startad = PlayerPrefs.GetInt("startad");
			// The stored value is inverted on each load, so with Start's immediate save it
			// alternates between 0 and 1 from one app start to the next.
			startad = (startad==0) ? 1 : 0;
		}
		/// <summary>
		/// Rewrites totals saved as ints as strings under the same keys, then stores 0 in the flag
		/// so this runs once.
		/// </summary>
		private void MigrateData001() {
			//Change accumulated data from int to string
			int tmpvalue;
			if (PlayerPrefs.HasKey("accumulated_score")) {
				tmpvalue = PlayerPrefs.GetInt("accumulated_score");
				PlayerPrefs.DeleteKey("accumulated_score");
				PlayerPrefs.SetString("accumulated_score", string.Empty + tmpvalue);
			}
			if (PlayerPrefs.HasKey("accumulated_enemies_destroyed")) {
				tmpvalue = PlayerPrefs.GetInt("accumulated_enemies_destroyed");
				PlayerPrefs.DeleteKey("accumulated_enemies_destroyed");
				PlayerPrefs.SetString("accumulated_enemies_destroyed", string.Empty + tmpvalue);
			}
			if (PlayerPrefs.HasKey("accumulated_innocents_destroyed")) {
				tmpvalue = PlayerPrefs.GetInt("accumulated_innocents_destroyed");
				PlayerPrefs.DeleteKey("accumulated_innocents_destroyed");
				PlayerPrefs.SetString("accumulated_innocents_destroyed", string.Empty + tmpvalue);
			}
			PlayerPrefs.SetInt("migratedata001",0);
		}
		 
		public void SaveGameData() {
			PlayerPrefs.SetString("language", language);
			PlayerPrefs.SetInt("sound", sound);
			PlayerPrefs.SetInt("music", music);
			PlayerPrefs.SetInt("quality", quality);
			SortScores();
			for (int i=0; i<10;i++){
				PlayerPrefs.SetString("score_data_"+i,score_data[i]);
			}
			// Totals are long and PlayerPrefs stores only int, so they are saved as text and read
			// back with long.Parse.
			PlayerPrefs.SetString("accumulated_score", string.Empty + accumulated_score);
			PlayerPrefs.SetString("accumulated_enemies_destroyed", string.Empty + accumulated_enemies_destroyed);
			PlayerPrefs.SetString("accumulated_innocents_destroyed", string.Empty + accumulated_innocents_destroyed);
			PlayerPrefs.SetInt("remaining_score_achievement_1", remaining_score_achievement_1);
			PlayerPrefs.SetString("last_date_played", last_date_played);
			PlayerPrefs.SetInt("consecutive_days_played", consecutive_days_played);
			PlayerPrefs.SetInt("autologongoogleplay", autologongoogleplay);
			PlayerPrefs.SetInt("startad", startad);
		}

		private long StringToLong(string strnumber){
			return long.Parse(strnumber);
		}
		/// <summary>
		/// Points are the text before the first comma; long.Parse throws if that is not a whole
		/// number.
		/// </summary>
		public long GetScorePoints(string str){
			return long.Parse(str.Split(char.Parse(","))[0]);
		}
		public string GetScoreDate(string str){
			string tmpdateformat = "MM/dd/yyyy";
			string strnumber = str.Split(char.Parse(","))[1];
			if (strnumber=="<none>") {
				return "--/--/----";
			} else {
				long tmpvalue = System.Convert.ToInt64(strnumber);
				System.DateTime tmpscoredate = System.DateTime.FromBinary(tmpvalue);
				if (language=="esp") tmpdateformat = "dd/MM/yyyy";
				return tmpscoredate.ToString(tmpdateformat);
			}
		}
		/// <summary>
		/// Ascending bubble sort on points. Each pass carries the largest remaining entry to
		/// lastsortedindex, and a pass with no swap ends the sort early.
		/// </summary>
		public void SortScores(){
			//http://en.wikipedia.org/wiki/Bubble_sort
			int lastsortedindex;
			bool swapped;
			for (lastsortedindex=score_data.Length-1;(lastsortedindex>0);lastsortedindex-=1)
			{
				swapped = false;
				for (int i=0;i<lastsortedindex;i+=1)
				{
					if (GetScorePoints(score_data[i])>GetScorePoints(score_data[i+1]))
					{
						string temp = score_data[i];
						score_data[i] = score_data[i+1];
						score_data[i+1]=temp;
						swapped = true;
					}
				}
				if (!swapped) break;
			}
		}
		/// <summary>
		/// Finds the highest slot whose points are strictly below the new score and shifts the
		/// entries below it down one, dropping slot 0. It stores the score there and returns that
		/// index, or -1. Example: with 50 to 500 in slots 0 to 9, a score of 120 first beats 100 at
		/// slot 1, so 50 drops out and 1 is returned.
		/// </summary>
		public int AddNewScore(string score) {
			int tmpreturnposition=-1;
			SortScores();
			for (int i=score_data.Length-1; i>-1; i--) {
				if (GetScorePoints(score)>GetScorePoints(score_data[i])) {
					for (int j=0; j<i; j++) {
						score_data[j]=score_data[j+1];
					}
					score_data[i]=score;
					tmpreturnposition=i;
					break;
				}
			}
			return tmpreturnposition;
		}
		
		public bool LocalLeaderBoardIsFull() {
			bool tmpreturnvalue = true;
			for (int i=0;i<score_data.Length;i++){
				if (GetScoreDate(score_data[i])=="--/--/----") tmpreturnvalue=false;
			}
			return tmpreturnvalue;
		}

		/// <summary>
		/// Compares the calendar dates of today and the last game. The same day leaves the streak
		/// unchanged, the next day adds one, and any other gap, including an earlier date, resets
		/// it to 0. Today then becomes the last date.
		/// </summary>
		public void SetLastDatePlayed() {
			System.DateTime tmptoday = System.DateTime.Now;
			if (last_date_played!=string.Empty) {
				System.DateTime tmplastdateplayed;
				long tmpvalue = System.Convert.ToInt64(last_date_played);
				tmplastdateplayed = System.DateTime.FromBinary(tmpvalue);
				int tmpdaysdiff = (tmptoday.Date-tmplastdateplayed.Date).Days;
				switch (tmpdaysdiff) {
				case 0:
					break;
				case 1:
					consecutive_days_played+=1;
					break;
				default:
					consecutive_days_played=0;
					break;
				}
			}
			last_date_played = tmptoday.ToBinary().ToString();
		}
	}
}
