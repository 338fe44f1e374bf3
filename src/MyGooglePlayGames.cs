/*
 * Connects the game to Google Play Games through Unity's Social API. Start activates the Play
 * Games platform and keeps this object alive across scene loads. GooglePlayGamesAuth signs the
 * user in and records the outcome in connectionfail, and the remaining methods report achievement
 * progress, submit scores and open the achievement or leaderboard screens. Achievement and
 * leaderboard identifiers are the string constants declared at the top and are passed in as keys.
 * Methods that cast Social.Active to PlayGamesPlatform rely on Start having called Activate first;
 * if any other platform is active, the cast throws.
 */
using UnityEngine;
using GooglePlayGames;

public class myGooglePlayGames : MonoBehaviour {

	#region GOOGLEKEYS
	
	/// <summary>
	/// Achievement identifiers, passed as achievement_key to UnlockAchievement for one-shot
	/// achievements or to IncreaseAchievement for incremental ones.
	/// </summary>
	public const string achievement_the_apocalypse_begins = "CgkIt_OW8ZMCEAIQBw";
	public const string achievement_invader 			 = "CgkIt_OW8ZMCEAIQCA";
	public const string achievement_opening_the_score_board = "CgkIt_OW8ZMCEAIQCQ";
	public const string achievement_king_of_the_hill = "CgkIt_OW8ZMCEAIQCg";
	public const string achievement_old_school_winner = "CgkIt_OW8ZMCEAIQCw";
	public const string achievement_king_of_my_kingdom = "CgkIt_OW8ZMCEAIQHQ"; 
	public const string achievement_points_points_points = "CgkIt_OW8ZMCEAIQIg";
	public const string achievement_give_me_more = "CgkIt_OW8ZMCEAIQJg"; 
	public const string achievement_tired_of_points = "CgkIt_OW8ZMCEAIQIw";
	public const string achievement_pacifist = "CgkIt_OW8ZMCEAIQEA"; 

	public const string achievement_take_a_break = "CgkIt_OW8ZMCEAIQDA"; 
	public const string achievement_vini_vidi_vinci = "CgkIt_OW8ZMCEAIQDQ"; 
	public const string achievement_i_didnt_it = "CgkIt_OW8ZMCEAIQDg";
	public const string achievement_a_week_invading = "CgkIt_OW8ZMCEAIQDw";
	public const string achievement_my_two_cents = "CgkIt_OW8ZMCEAIQEQ";
	public const string achievement_give_me_five = "CgkIt_OW8ZMCEAIQEg"; 
	public const string achievement_ten_in_my_pocket = "CgkIt_OW8ZMCEAIQEw";
	public const string achievement_faster_than_light = "CgkIt_OW8ZMCEAIQFA"; 
	public const string achievement_armored = "CgkIt_OW8ZMCEAIQFQ";
	public const string achievement_resurrection = "CgkIt_OW8ZMCEAIQFg";
	
	public const string achievement_on_the_fly = "CgkIt_OW8ZMCEAIQFw";
	public const string achievement_fast_food = "CgkIt_OW8ZMCEAIQGA";
	public const string achievement_i_see_you = "CgkIt_OW8ZMCEAIQGQ";
	public const string achievement_maths_are_awesome = "CgkIt_OW8ZMCEAIQHA";
	public const string achievement_10_x_10_x_10 = "CgkIt_OW8ZMCEAIQGg";
	
	
	public const string achievement_stay_calm = "CgkIt_OW8ZMCEAIQGw";
	public const string achievement_my_name_is_war = "CgkIt_OW8ZMCEAIQHg";
	public const string achievement_my_name_is_apocalypse = "CgkIt_OW8ZMCEAIQHw";
	public const string achievement_no_mercy = "CgkIt_OW8ZMCEAIQIA";
	public const string achievement_thanks_for_the_support = "CgkIt_OW8ZMCEAIQIQ";
	
	public const string achievement_i_hate_trucks = "CgkIt_OW8ZMCEAIQJw";
	public const string achievement_ships_are_devil = "CgkIt_OW8ZMCEAIQKA";
	public const string achievement_submarines_are_the_worst = "CgkIt_OW8ZMCEAIQKQ";
	public const string achievement_i_love_earthlings = "CgkIt_OW8ZMCEAIQJA";
	public const string achievement_im_not_afraid = "CgkIt_OW8ZMCEAIQJQ";
	
	public const string achievement_welcome = "CgkIt_OW8ZMCEAIQKw";
	
	/// <summary>
	/// Leaderboard identifiers, passed as score_key to SubmitScore or as leaderboard_key to
	/// ShowLeaderBoard.
	/// </summary>
	public const string leaderboard_topscorehard = "CgkIt_OW8ZMCEAIQAg";
	public const string leaderboard_topscoreeasy = "CgkIt_OW8ZMCEAIQAQ";	
	public const string leaderboard_accumulatedscore = "CgkIt_OW8ZMCEAIQAw";	
	public const string leaderboard_enemiesdestroyed = "CgkIt_OW8ZMCEAIQBA"; 
	public const string leaderboard_inocentsdestroyed = "CgkIt_OW8ZMCEAIQBQ";
		#endregion
		
		#region VARIABLES
	/// <summary>
	/// False until an authentication attempt fails; it is set asynchronously from the Authenticate
	/// callback, so it keeps its previous value while a sign-in is still pending.
	/// </summary>
	public bool connectionfail;
	
		#endregion
		
		#region PRIVATE
	private GlobalDataBehaviour globaldata;
		#endregion
	
	// Use this for initialization
	void Start () {
		// DontDestroyOnLoad keeps this component and its platform state alive when scenes change.
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
		DontDestroyOnLoad(this.gameObject);
		// Makes PlayGamesPlatform the Social.Active implementation, which every Social call and
		// cast below relies on.
		PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reads the platform directly, so it reflects a sign-out at once, unlike connectionfail, which
	/// changes only when an authentication attempt finishes.
	/// </summary>
	public bool connected()
	{
		return PlayGamesPlatform.Instance.IsAuthenticated();
	}

	public void GooglePlayGamesAuth()
	{
		// The callback runs once the sign-in flow finishes; GooglePlayGamesAuth itself returns
		// immediately.
		Social.localUser.Authenticate((bool success) => {
			if(!success)
			{
				connectionfail = true;
				globaldata.GALogEvent("Google Play Games", "SingIn", "Authentication failed", 0L);
			}
			else
			{
				connectionfail = false;
				globaldata.GALogEvent("Google Play Games", "SingIn", "Authentication succesfully", 0L);
			}
			
		});		
	}
	
	/// <summary>
	/// Leaves connectionfail unchanged; use connected to see the signed-out state.
	/// </summary>
	public void GooglePlayGamesSingOut() {
		((PlayGamesPlatform)Social.Active).SignOut();
		globaldata.GALogEvent("Google Play Games", "SingOut", "SingOut from Google Play Services", 0L);
	}
	
	public void UnlockAchievement(string achievement_key)
	{
		// A progress of 100.0 marks the achievement fully unlocked in a single report.
		Social.ReportProgress(achievement_key, 100.0f, (bool success) => {
			if(success) {

			}                
		});	
	}
	/// <summary>
	/// value is added to the achievement's current step count; for example, two calls with 1 and 3
	/// move it 4 steps further on.
	/// </summary>
	public void IncreaseAchievement(string achievement_key, int value)
	{
		((PlayGamesPlatform)Social.Active).IncrementAchievement(achievement_key, value, (bool success) => {
			if(success) {

			}                
		});	
	}
	
	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}
	
	/// <summary>
	/// score_value is posted to the leaderboard named by score_key, for example
	/// leaderboard_topscoreeasy.
	/// </summary>
	public void SubmitScore(long score_value, string score_key)
	{
		Social.ReportScore(score_value, score_key, (bool success) => {
			if(success) {

			}                
		});
	}
	/// <summary>
	/// Opens the list of all leaderboards, whereas ShowLeaderBoard opens one by key.
	/// </summary>
	public void ShowAllLeaderBoards()
	{
		Social.ShowLeaderboardUI();
	}
	public void ShowLeaderBoard(string leaderboard_key)
	{
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_key);	// shows specific leaderboard


	}	
}
