/*
 * Sets this object's loading text and the txtLoadingsdw text to Spanish when the saved language is
 * "esp".
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	GlobalDataBehaviour globaldata;

	void Start ()
	{
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

		switch(globaldata.gamedata.language)
		{
			case "esp":
			GetComponent<TextMesh>().text = "Cargando...";
			GameObject.Find("txtLoadingsdw").GetComponent<TextMesh>().text="Cargando...";
			break;

			// Any other language value, including an unknown one, gets the English text.
			default:
			GetComponent<TextMesh>().text = "Loading...";
			GameObject.Find("txtLoadingsdw").GetComponent<TextMesh>().text="Loading...";
			break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
