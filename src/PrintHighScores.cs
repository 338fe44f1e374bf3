/*
 * Fills the high score table on start, writing each stored entry's points and date into scene text
 * objects and colouring the most recent entry red.
 */
using UnityEngine;

public class PrintHighScores : MonoBehaviour {

    private GlobalDataBehaviour globaldata;

	// Use this for initialization
	void Start () {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

        PrintScores();
	}

    void PrintScores()
    {
        GameObject scoreobj;

        // Labels are filled in reverse order: with five entries, score_data[0] goes to hspoints5
        // and hsdate5, and score_data[4] goes to hspoints1 and hsdate1. Objects numbered from 1 up
        // to the array length must exist.
        var j = globaldata.gamedata.score_data.Length;

        for (int i = 0; i < globaldata.gamedata.score_data.Length; i++)
        {
            scoreobj = GameObject.Find("hspoints" + j);
            scoreobj.GetComponent<TextMesh>().text = globaldata.gamedata.GetScorePoints(globaldata.gamedata.score_data[i]).ToString();
            if (i == globaldata.lastscoreposition)
                scoreobj.GetComponent<TextMesh>().color = Color.red;
            
            scoreobj = GameObject.Find("hsdate" + j);
            scoreobj.GetComponent<TextMesh>().text = globaldata.gamedata.GetScoreDate(globaldata.gamedata.score_data[i]);
            if (i == globaldata.lastscoreposition)
                scoreobj.GetComponent<TextMesh>().color = Color.red;
            
            j--;
        }
    }

	// Update is called once per frame
	void Update () {
	}
}
