/*
 * Keeps the running score and combo multiplier, redraws the score and combo labels and their
 * shadows, and drives the combo achievements. Other code calls SumScore, AddCombo and ResetCombo,
 * and Update shows the values on screen while play is not paused.
 */
using UnityEngine;

public class ScoreBehaviour : MonoBehaviour {

    public long score;
    public int combomultiplier;
    private long previousscore;

    private GameObject combomultipliertext;
    private GameObject combomultipliershadowtext;
    private GameObject scoreshadow;
    private string scoretxt;
    private Animator anim;
    private GlobalDataBehaviour globaldata;
    private myGooglePlayGames googlesocial;
    private float timex10;

	// Use this for initialization
	void Start () {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

        switch(globaldata.gamedata.language)
        {
            case "esp":
                scoretxt = "PUNTOS: ";
                break;

            default:
                scoretxt = "SCORE: ";
                break;
        }

        combomultipliertext = GameObject.Find("ComboMultiplier");
        combomultipliershadowtext = GameObject.Find("ComboMultiplierShadow");
        scoreshadow = GameObject.Find("ScoreShadow");

        anim = GetComponent<Animator>();
        GetComponent<TextMesh>().text = scoretxt + score;
        scoreshadow.GetComponent<TextMesh>().text = scoretxt + score;
        googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
	}
	
	// Update is called once per frame
	void Update () {
        if (PauseButtonBehaviour.gamepaused)
            return;

        // The ScoreAdded flag is cleared on every unpaused frame and set only in a frame where the
        // score changed, so the animator sees a one-frame pulse for each change.
        anim.SetBool("ScoreAdded", false);
        if (previousscore != score)
        {
            GetComponent<TextMesh>().text = scoretxt + score;
            scoreshadow.GetComponent<TextMesh>().text = scoretxt + score;
            previousscore = score;
            anim.SetBool("ScoreAdded", true);
            previousscore = score;
        }
        
        if (combomultiplier > 1)
        {
            combomultipliertext.GetComponent<TextMesh>().text = "x" + combomultiplier;
            combomultipliershadowtext.GetComponent<TextMesh>().text = "x" + combomultiplier;
            if (googlesocial.connected())
            {
                // Only 10 passes this test, because AddCombo caps the multiplier there. The unlock
                // fires once 30 seconds of game time have passed since timex10 was recorded on
                // reaching 10.
                if (combomultiplier > 9)
                    if (Time.time - timex10 >= 30.0f)
                        googlesocial.UnlockAchievement("ACHIEVEMENT_ID_LINCE");
            }  
        }
        else
        {
            combomultipliertext.GetComponent<TextMesh>().text = string.Empty;
            combomultipliershadowtext.GetComponent<TextMesh>().text = string.Empty;
        }
	}

    public void SumScore(int scoretosum)
    {
        // A combo of 0 or 1 leaves the points unchanged; a combo of 3 turns 10 points into 30.
        score += scoretosum * (combomultiplier < 1 ? 1 : combomultiplier);
    }


    public void ResetCombo()
    {
        combomultiplier = 0;
    }

    public void AddCombo()
    {
        // Caps the multiplier at 10. The achievement step and timex10 are recorded only in the
        // call that reaches 10 while connected.
        if (combomultiplier < 10)
        {
            combomultiplier++;
            if (googlesocial.connected())
            {
                if (combomultiplier > 9)
                {
                    googlesocial.IncreaseAchievement("ACHIEVEMENT_ID_IMPARABLE", 1);
                    timex10 = Time.time;
                }
            }
        }
    }
}
