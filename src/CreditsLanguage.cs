/*
 * Sets the six credit section headings once at start, in Spanish or English according to the
 * stored language.
 */
using UnityEngine;

public class CreditsLanguage : MonoBehaviour {

	void Start () {
      // Only "esp" selects Spanish; "eng" and any other value take the default English branch. The
      // txS01 to txS06 objects must exist in the scene, since each lookup result is used directly.
      // Update does nothing, so a language change shows only after Start runs again on a scene
      // load.
      switch (GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>().gamedata.language)
        {
            case "esp":
                GameObject.Find("txS01").GetComponent<TextMesh>().text = "Diseño del juego:";
                GameObject.Find("txS02").GetComponent<TextMesh>().text = "Código:";
                GameObject.Find("txS03").GetComponent<TextMesh>().text = "Código adicional:";
                GameObject.Find("txS04").GetComponent<TextMesh>().text = "Gráficos:";
                GameObject.Find("txS05").GetComponent<TextMesh>().text = "Música:";   
                GameObject.Find("txS06").GetComponent<TextMesh>().text = "Pruebas Beta:";      
                break;
            default:
                GameObject.Find("txS01").GetComponent<TextMesh>().text = "Game Design:";
                GameObject.Find("txS02").GetComponent<TextMesh>().text = "Code:";
                GameObject.Find("txS03").GetComponent<TextMesh>().text = "Additional Code:";
                GameObject.Find("txS04").GetComponent<TextMesh>().text = "Graphs:";
                GameObject.Find("txS05").GetComponent<TextMesh>().text = "Music:";
                GameObject.Find("txS06").GetComponent<TextMesh>().text = "Beta Testers:";
                break;
        }
	}
	
	void Update () {
	}
}
