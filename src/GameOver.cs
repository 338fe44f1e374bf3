/*
 * Shows the end-of-game screen from the result GlobalDataBehaviour holds, keeps trying to show
 * ads, and leaves for another scene once opcion is set. opcion starts at -1; Escape or a
 * GameOverButtonBehaviour click sets it, and Update acts on it each frame.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public int opcion;
	private GlobalDataBehaviour globaldata;
	//Ads
	private AdsControl adscontrol;
	private bool adsshowed;
	private bool adsbannershowed;

	// Use this for initialization
	void Start () {
		//Ads
		adscontrol = GameObject.Find("AdsControl").GetComponent<AdsControl>();
		adsshowed = false;
		adsbannershowed = false;
		adscontrol.NoLoadAdMobCount+=1;

		string tmpstarname = string.Empty;
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
		globaldata.GALogScreen("Game Over");
		// Scores sort ascending, so index 9 is a new best and gets the gold star. At -1 the score
		// did not enter the table and the star is removed.
		if (globaldata.lastscoreposition==9) {
			tmpstarname = "gameoverstargold";
		} else {
			tmpstarname = "gameoverstarsilver";
		}
		GameObject.Find("gameoverstar").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + tmpstarname);
		
		if (globaldata.lastscoreposition==-1) {
			Destroy(GameObject.Find("gameoverstar"));
		}
		GameObject.Find("gameovertxt").GetComponent<TextMesh>().text = (globaldata.gamedata.language=="esp"?"FIN DE JUEGO":"GAME OVER");
		GameObject.Find("gameovertxtsdw").GetComponent<TextMesh>().text = (globaldata.gamedata.language=="esp"?"FIN DE JUEGO":"GAME OVER");
		GameObject.Find("yourscoretxt").GetComponent<TextMesh>().text = (globaldata.gamedata.language=="esp"?"PUNTUACIÓN":"YOUR SCORE");
		GameObject.Find("yourscoretxtsdw").GetComponent<TextMesh>().text = (globaldata.gamedata.language=="esp"?"PUNTUACIÓN":"YOUR SCORE");
		GameObject.Find("score").GetComponent<TextMesh>().text = globaldata.lastscore.ToString();
		opcion=-1;
	}

	// Update is called once per frame
	void Update () {
		//Ads
		if ((globaldata.showadsbetweengames<1)&&(!adsshowed))
		{
			adsshowed = adscontrol.ShowAd(AdsControl.AdType_BetweenPlays);
		}
		if (!adsbannershowed)
		{
			adsbannershowed = adscontrol.ShowAd(AdsControl.AdType_GameOver);
		}

		// Escape is ignored while an ad is on screen.
		if (Input.GetKeyDown(KeyCode.Escape) && !adscontrol.AdVisible())
		{
			opcion=0;
		}

		switch (opcion) {
		case 0: Exit("MainMenu");break;
		case 1: Exit("Game");break;
		}
	}

	private void Exit(string escena) {
		GameObject newdialogwindow = GameObject.Find("GameOver");
		Destroy(newdialogwindow);
		GameObject gostar = GameObject.Find("gameoverstar");
		if (gostar!=null) Destroy(gostar);
		GameObject newloading = (GameObject)Instantiate(Resources.Load("Prefabs/Loading"));
		Application.LoadLevel(escena);
	}
}
