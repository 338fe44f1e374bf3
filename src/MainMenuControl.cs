/*
 * Runs the main menu as a small state machine on the public menu field, which buttons set. When
 * menu differs from oldmenu, Update destroys the current panel prefab, creates the one for the new
 * value and logs the screen. Value 1 loads the Game scene. Escape goes back to panel 0; on panel 0
 * it signs out of Google Play Games if connected and then quits. The bootup ad shows once, while
 * GlobalData's flag is set. The bottom banner is tried again each frame until ShowAd returns true.
 */
using UnityEngine;
using System.Collections;

public class MainMenuControl : MonoBehaviour 
{
	public int menu;
	int oldmenu;
	GameObject actualmenu;

	GlobalDataBehaviour globaldata;
	AdsControl adscontrol;

	bool adsbannershowed;
	bool adsbootupshowed;

	myGooglePlayGames googlesocial;

	void Start () 
	{
		adscontrol = GameObject.Find("AdsControl").GetComponent<AdsControl>();
		adsbannershowed = false;
		adsbootupshowed = false;
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
		menu=0;
		// Starting oldmenu at -1 makes the first Update see a change and build panel 0. It also
		// marks that there is no panel yet to destroy.
		oldmenu = -1;

		googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!adsbootupshowed && globaldata.juststartedappforads) {
			adscontrol.ShowAd(AdsControl.AdType_Bootup);
			adsbootupshowed = true;
			// Clearing the flag on GlobalData blocks this ad for as long as that flag stays false,
			// not just for this component.
			globaldata.juststartedappforads = false;
		}
		if(!adsbannershowed)
		{
			// Keeps only a successful result, so a failed banner is tried again on the next frame.
			adsbannershowed=adscontrol.ShowAd(AdsControl.AdType_MainMenuBottom);
		}

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(menu==0)
			{
				if(googlesocial.connected())
				{
					googlesocial.GooglePlayGamesSingOut();
				}

				Application.Quit();
			}
			else
			{
				menu=0;
			}
		}

		if(menu!=oldmenu)
		{
			switch(menu)
			{
				case 0: 	//main btns
				if(oldmenu!=-1)
				{
					Destroy(actualmenu);
				}
				actualmenu = (GameObject)Instantiate(Resources.Load("Prefabs/MainMenu"));
				actualmenu.name="MainMenu";
				globaldata.GALogScreen("Main Menu");
					break;
				case 1:	//play
				googlesocial.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
				Destroy(actualmenu);
				actualmenu = (GameObject)Instantiate(Resources.Load("Prefabs/Loading"));
				Application.LoadLevel("Game");
					break;
				case 2: 	//tutorial
				Destroy(actualmenu);
				actualmenu = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial"));
				globaldata.GALogScreen("Tutorial");
				actualmenu.name="Tutorial";
				break;
				
				case 3: 	//high scores
				Destroy(actualmenu);
				actualmenu = (GameObject)Instantiate(Resources.Load("Prefabs/HighScores"));
				globaldata.GALogScreen("HighScores");
				actualmenu.name="HighScores";
					break;
				case 4: 	//credits
				Destroy(actualmenu);
				actualmenu = (GameObject)Instantiate(Resources.Load("Prefabs/Credits"));
				globaldata.GALogScreen("Credits");
				actualmenu.name="Credits";
					break;
				
				// Values outside 0 to 4 leave the panel as it is, but are still stored in oldmenu.
				default: 	
					break;
			}
			oldmenu=menu;
		}
	}

	IEnumerator PlayMenu()
	{
		AsyncOperation async = Application.LoadLevelAsync("Game");
		yield return async;
	}
}
