/*
 * Music toggle. A tap on this collider sets the saved music value to 0 if it was 1, and to 1 for
 * any other value. It then saves and asks the main menu to refresh its labels.
 */
using UnityEngine;

public class MusicSetting : MonoBehaviour
{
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
			
			if(collider2D == Physics2D.OverlapPoint(tap))
			{
				
				globaldata.gamedata.music = globaldata.gamedata.music==1?0:1;
				globaldata.gamedata.SaveGameData();
				adjustlanguage.AdjustLanguage();
			}
		}
	}
}
