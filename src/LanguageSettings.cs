/*
 * Language button. A click on this object's collider plays a sound, stores the object's language
 * code in the saved game data, saves it, and asks the main menu to relabel itself.
 */
using UnityEngine;

public class LanguageSettings : MonoBehaviour
{
	public string language;
	GlobalDataBehaviour globaldata;
	AdjustLanguangeMenu adjustlanguage;

	void Start ()
	{
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
		adjustlanguage = GameObject.Find ("MainMenu").GetComponent<AdjustLanguangeMenu> ();
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// OverlapPoint returns one collider at the tap point, so the click counts only when
			// that collider belongs to this object.
			if(collider2D == Physics2D.OverlapPoint(tap))
			{
				audio.Play();
				globaldata.gamedata.language = language;
				globaldata.gamedata.SaveGameData();
				adjustlanguage.AdjustLanguage();
			}
		}
	}
}
