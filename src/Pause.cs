/*
 * Sets the pause title and its shadow copy to the word for the stored language when the pause menu
 * starts. The value "esp" gets the Spanish text, and any other value, including null, falls to the
 * English default.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

    private GlobalDataBehaviour globaldata;

	// Use this for initialization
	void Start () {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

        switch(globaldata.gamedata.language)
        {
            case "esp":
                GameObject.Find("txPause").GetComponent<TextMesh>().text = "Pausa";
                GameObject.Find("txPauseSdw").GetComponent<TextMesh>().text = "Pausa";
                break;
            
            default:
                GameObject.Find("txPause").GetComponent<TextMesh>().text = "Pause";
                GameObject.Find("txPauseSdw").GetComponent<TextMesh>().text = "Pause";
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
