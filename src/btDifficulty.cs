/*
 * Menu button that switches the start between one life and three. Start shows the current choice,
 * and each tap on this object's collider plays its sound, flips globaldata.startwithmorelifes and
 * rewrites the labels through changetext.
 */
using UnityEngine;

public class btDifficulty : MonoBehaviour {
	
	GlobalDataBehaviour globaldata;
	
	// Use this for initialization
	void Start () {
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour> ();

		changetext (globaldata.gamedata.language, globaldata.startwithmorelifes);
	}//void Start
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Physics2D.OverlapPoint returns a single collider at that point, so a tap counts only
			// when the returned collider is this object's.
			if (collider2D == Physics2D.OverlapPoint (worldPoint)) {

				audio.Play ();

				if(!globaldata.startwithmorelifes)
					globaldata.startwithmorelifes = true;
				else
					globaldata.startwithmorelifes = false;

				changetext (globaldata.gamedata.language, globaldata.startwithmorelifes);

			}
		}//touch detect		
	}//void Update
	
	/// <summary>
	/// Writes the same text to this object's TextMesh and to the one named MNDIFFICULTYSdw. "esp"
	/// gives Spanish and any other code gives English; false means hard with one life.
	/// </summary>
	public void changetext(string lng, bool morelifes){
		
		TextMesh texttodifficulty  = GameObject.Find ("MNDIFFICULTYSdw").GetComponent<TextMesh>();
		
		switch (lng) {
		case "esp":
			if(!morelifes){
				this.GetComponent<TextMesh>().text = "DIFÍCIL (1 VIDA)";
				texttodifficulty.text = "DIFÍCIL (1 VIDA)";
			}else{
				this.GetComponent<TextMesh>().text = "FÁCIL (3 VIDAS)";
				texttodifficulty.text = "FÁCIL (3 VIDAS)";
			}
			break;
		default:
			if(!morelifes){
				this.GetComponent<TextMesh>().text = "HARD (1 LIFE)";
				texttodifficulty.text = "HARD (1 LIFE)";
			}else{
				this.GetComponent<TextMesh>().text = "EASY (3 LIFES)";
				texttodifficulty.text = "EASY (3 LIFES)";
			}
			break;
		}
	}//void changetext
	
}//btDifficulty
