/*
 * Runs the splash screen as a small state machine held in googleconnectionstatus, which Update,
 * two coroutines and the dialog callback advance. It waits three seconds and asks once whether to
 * connect to Google Play Games when autologongoogleplay is 0. It connects when that value is 0 or
 * 1, records the outcome, and then plays the fade-out and loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenBehaviour : MonoBehaviour {

    private TextMesh txinfo;
    private GlobalDataBehaviour globaldata;
    private myGooglePlayGames googlesocial;
    private bool connectquestionshowed;
    private bool galogged;
    /// <summary>
    /// The states are -2 start, -3 waiting for the splash delay, -1 ask, 0 connect, 1 waiting for
    /// the connection, 2 leave and 3 done. States -3 and 3 have no case, so Update does nothing
    /// while in them.
    /// </summary>
    private int googleconnectionstatus = -2;

	// Use this for initialization
	void Start () {
        txinfo = GameObject.Find("txInfo").GetComponent<TextMesh>();
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
        txinfo.text = (globaldata.gamedata.language == "esp" ? "Cargando..." : "Loading..."); 
        connectquestionshowed = false;
        googleconnectionstatus = -2;
    }
	
	// Update is called once per frame
	void Update () {
        // The screen is logged on the first Update rather than in Start, and only once.
        if (!galogged)
        {
            globaldata.GALogScreen("Splash Screen");
            galogged = true;
		}

        switch(googleconnectionstatus)
        {
            // Set delay to show Splash
            case -2:
                StartCoroutine(ShowSplash());
                googleconnectionstatus = -3;
                break;

            // Ask for google connection
            case -1:
                if (globaldata.gamedata.autologongoogleplay == 0)
                {
                    // The dialog is created only once, and the state stays at -1 until
                    // OnDialogClose moves it. A result other than YES or NO therefore leaves the
                    // splash in this state.
                    if (!connectquestionshowed)
                    {
                        string title = (globaldata.gamedata.language == "esp" ? "Google Play Games" : "Google Play Games");
                        string description = (globaldata.gamedata.language == "esp" ? "¿Conectar a Google Play Games para desbloquear logros y registrar puntuaciones?" : "Do you want to connect to Google Play Games to unlock achievements and post scores?");
                        MobileNativeDialog dialog = new MobileNativeDialog(title, description);
                        dialog.OnComplete += OnDialogClose;
                        connectquestionshowed = true;
                    }
                }
                else
                {
                    googleconnectionstatus = 0;
                }
                break;

            // Connect
            case 0:
                // A stored 2, set after a refusal or a failed asked-for connection, skips
                // connecting and goes straight to leaving.
                if (globaldata.gamedata.autologongoogleplay == 0 || globaldata.gamedata.autologongoogleplay == 1)
                {
                    txinfo.text = (globaldata.gamedata.language == "esp" ? "Conectando..." : "Connecting...");
                    googlesocial.GooglePlayGamesAuth();
                    googleconnectionstatus = 1;
                }
                else
                {
                    googleconnectionstatus = 2;
                }
                break;

            // Wait for connection
            case 1:
                // Success sets autologongoogleplay to 1, the value that makes case -1 skip the
                // question and case 0 connect.
                if (googlesocial.connected())
                {
                    googleconnectionstatus = 2;
					globaldata.gamedata.autologongoogleplay = 1;
                }

                // Check for connection result
                if (googlesocial.connectionfail)
                {
                    googlesocial.connectionfail = false;
                    // A failure on the asked-for attempt stores 2, so the player is not asked
                    // again. A failure when the value is already 1 keeps 1, so connecting is tried
                    // again the next time this runs.
                    if (globaldata.gamedata.autologongoogleplay == 0)
                    {
                        globaldata.gamedata.autologongoogleplay = 2;
                    }

                    globaldata.gamedata.SaveGameData();
                    googleconnectionstatus = 2;
                    Instantiate(Resources.Load("Prefabs/DBGPlayDisconnect"));
                }
                break;

            case 2:
                txinfo.text = (globaldata.gamedata.language == "esp" ? "Cargando..." : "Loading..."); 
                StartCoroutine(HideSplash());
                googleconnectionstatus = 3;
                break;

        }
	}


    IEnumerator ShowSplash()
    {
        yield return new WaitForSeconds(3);
        googleconnectionstatus = -1;
    }

    IEnumerator HideSplash()
    {
        // The fade trigger is set first, followed by a one-second wait in scaled time before the
        // scene change.
        GameObject.Find("FHC").GetComponent<Animator>().SetBool("out", true);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("MainMenu");
    }


    void OnDialogClose(MNDialogResult result)
    {
        switch (result)
        {
            case MNDialogResult.YES:
                googleconnectionstatus = 0;
                break;
                
            case MNDialogResult.NO:
                globaldata.gamedata.autologongoogleplay = 2;
                globaldata.gamedata.SaveGameData();
                googleconnectionstatus = 2;
                break;
        }
    }

}
