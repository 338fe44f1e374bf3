/*
 * Fills the TextMesh labels of one tutorial page with text in the player's language. Start looks
 * up the GlobalDataBehaviour on the object named GlobalData. The first Update then calls SetTexts
 * once with the inspector's Page value, and the textshowed flag keeps later frames from writing
 * again. SetTexts picks the labels by page number and the wording by language code: "esp" gives
 * Spanish and any other code gives English. Each page writes to scene objects found by name, so
 * those objects must be active when the page runs.
 */
using UnityEngine;

public class TutorialPage : MonoBehaviour {

	/// <summary>
	/// Found in Start; SetTexts reads the current language code from its gamedata.
	/// </summary>
	GlobalDataBehaviour globaldata;
	/// <summary>
	/// Starts false; after the first Update has written the texts it stays true, so the labels are
	/// never rewritten.
	/// </summary>
	private bool textshowed;
	/// <summary>
	/// Page number set on the component; only 1 to 4 have texts, and any other value leaves every
	/// label as it is.
	/// </summary>
	public int Page;
	
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no active object has this name, and the chained
		// GetComponent call would then throw.
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour> ();
	}//void Start
	
	// Update is called once per frame
	void Update () {
		// The texts are written in Update, not in Start, so this component's Start has already
		// filled globaldata before SetTexts reads it.
		if(!textshowed){
			SetTexts(Page);
			textshowed = true;
		}
	}//void Update
	
	void SetTexts(
		int page
	){
		
		// Read once, so a language change after the first frame does not reach these labels.
		string language = globaldata.gamedata.language;

		// Each page sets its own group of named labels; a number with no case matches nothing and
		// the method writes nothing.
		switch (page) {

		case 1:

			// Only the exact code "esp" selects Spanish; any other string, including null, falls
			// to the English default.
			switch (language){
				
				case "esp":
					TextMesh textp01t;
					textp01t = null;
					// Label objects are named TutorialP<page>Text<index>; if one is missing, Find
					// returns null and the text assignment throws.
					textp01t = GameObject.Find("TutorialP01Text01").GetComponent<TextMesh> ();
					textp01t.text = "Comanda la avanzada de\ninvasión alienígena a la Tierra,\ndestruyendo a las fuerzas\nenemigas de defensa, esquivando\nsus ataques y evitando\ndestruir a los inocentes.\n\nEl destino de tu pueblo está\nen tus manos.";
					
					break;
				
				default:
					// All case sections of one switch share a single declaration space, so this
					// branch needs a different local name from the Spanish one.
					TextMesh textp01t2;
					textp01t2 = null;
					textp01t2 = GameObject.Find("TutorialP01Text01").GetComponent<TextMesh> ();
					textp01t2.text = "Command the advanced alien\ninvasion to the Earth. Destroy\nthe enemy forces and evade its\nattacks.\nBut don't destroy the innocent\nvehicles.\n\nThe fate of your people is in\nyour hands.";
					
					break;
				
				}//switch language
			
			break;//case 1
		
		case 2:
			
			switch (language){
				
			case "esp":
				TextMesh textp01t;
				textp01t = null;
				// Page 2 fills two labels: Text01 explains tilting to steer and Text02 explains
				// touching to fire.
				textp01t = GameObject.Find("TutorialP02Text01").GetComponent<TextMesh> ();
				textp01t.text = "Inclina el\ndispositivo para\nmover el OVNI a\nizquierda y derecha.";

				textp01t = null;
				textp01t= GameObject.Find("TutorialP02Text02").GetComponent<TextMesh> ();
				// The limit of five missiles at a time is stated here and in the English text below.
				// Keep both texts in step with the gameplay limit.
				textp01t.text = "Toca la pantalla para\ndisparar tus misiles.\nTen en cuenta que\nsólo puedes disparar\ncinco a la vez.";
				
				break;
				
			default:
				TextMesh textp01t2;
				textp01t2 = null;
				textp01t2 = GameObject.Find("TutorialP02Text01").GetComponent<TextMesh> ();
				textp01t2.text = "Tilt the device to\nmove the UFO to\nleft and right.";

				textp01t2 = null;
				textp01t2= GameObject.Find("TutorialP02Text02").GetComponent<TextMesh> ();
				textp01t2.text = "Touch the screen\nto fire your missiles.\nNote that you can\nonly shoot five of\nthem at a time.\n";
				
				break;
				
			}//switch language
			
			break;//case 2
			
		case 3:
			
			switch (language){
				
			case "esp":
				TextMesh textp01t;
				textp01t = GameObject.Find("TutorialP03Text01").GetComponent<TextMesh> ();
				// Page 3 fills three labels: Text01 holds the rules for lives and scoring, and
				// Text02 and Text03 are the headings for enemies and innocents.
				textp01t.text = "Perderás una vida cada vez que un misil enemigo\nimpacte en tu OVNI o al destruir a un inocente.\nObtendrás puntos cada vez que destruyas a un\nvehículo enemigo.\nSi no fallas tus disparos irás acumulando\nmultiplicador de puntos.";

				textp01t = GameObject.Find("TutorialP03Text02").GetComponent<TextMesh> ();
				textp01t.text = "ENEMIGOS";

				textp01t = GameObject.Find("TutorialP03Text03").GetComponent<TextMesh> ();
				textp01t.text = "INOCENTES";
				
				break;
				
			default:
				TextMesh textp01t2;
				textp01t2 = GameObject.Find("TutorialP03Text01").GetComponent<TextMesh> ();
				textp01t2.text = "You will lose a life when an enemy missile impacts\nin your UFO or when you destroy an innocent.\nYou score points destroying enemy vehicles.\nIf you don't fail your shoots the score multiplier\nwill be increased";

				textp01t2 = GameObject.Find("TutorialP03Text02").GetComponent<TextMesh> ();
				textp01t2.text = "ENEMIES";
				
				textp01t2 = GameObject.Find("TutorialP03Text03").GetComponent<TextMesh> ();
				textp01t2.text = "INNOCENTS";				

				break;
				
			}//switch language
			
			break;//case 3
		
		
		case 4:
			
			switch (language){
				
			case "esp":
				TextMesh textp01t;
				textp01t = GameObject.Find("TutorialP04Text01").GetComponent<TextMesh> ();
				// Page 4 fills seven labels in the same order in both languages: Text01 introduces
				// capsules, Text02 to Text04 name the point bonuses, and Text05 to Text07 name the
				// power-ups.
				textp01t.text = "Al destruir un enemigo puede ser liberada\nuna cápsula de bonificación o mejora.\n";
				
				textp01t = GameObject.Find("TutorialP04Text02").GetComponent<TextMesh> ();
				textp01t.text = "Dos puntos extra.";
				
				textp01t = GameObject.Find("TutorialP04Text03").GetComponent<TextMesh> ();
				textp01t.text = "Cinco puntos extra.";
				
				textp01t = GameObject.Find("TutorialP04Text04").GetComponent<TextMesh> ();
				textp01t.text = "Diez puntos extra.";
				
				textp01t = GameObject.Find("TutorialP04Text05").GetComponent<TextMesh> ();
				textp01t.text = "Disparo Rápido: Tus misiles serán\ndisparados a mayor velocidad.";
				
				textp01t = GameObject.Find("TutorialP04Text06").GetComponent<TextMesh> ();
				textp01t.text = "Escudo de Energía: Los misiles enemigos\nno te dañarán.";
				
				textp01t = GameObject.Find("TutorialP04Text07").GetComponent<TextMesh> ();
				textp01t.text = "OVNI Extra: Obtendrás un OVNI\nadicional para tu flota de ataque.";
				
				break;
				
			default:
				TextMesh textp01t2;
				textp01t2 = GameObject.Find("TutorialP04Text01").GetComponent<TextMesh> ();
				textp01t2.text = "By destroying an enemy may be released a\nbonus capsule or a power up.\n";
				
				textp01t2 = GameObject.Find("TutorialP04Text02").GetComponent<TextMesh> ();
				textp01t2.text = "Two extra points.";
				
				textp01t2 = GameObject.Find("TutorialP04Text03").GetComponent<TextMesh> ();
				textp01t2.text = "Five extra points.";
				
				textp01t2 = GameObject.Find("TutorialP04Text04").GetComponent<TextMesh> ();
				textp01t2.text = "Ten extra points.";
				
				textp01t2 = GameObject.Find("TutorialP04Text05").GetComponent<TextMesh> ();
				textp01t2.text = "Fast Shot: Your missiles will be fired\nat higher speed.";
				
				textp01t2 = GameObject.Find("TutorialP04Text06").GetComponent<TextMesh> ();
				textp01t2.text = "Energy Shield: You will be immune\nto the enemy attacks.";
				
				textp01t2 = GameObject.Find("TutorialP04Text07").GetComponent<TextMesh> ();
				textp01t2.text = "Extra UFO: You get an extra UFO\nfor you fleet.";
				
				break;
				
			}//switch language
			
			break;//case 4
		
		}//switch page
		
	}//void SetTexts
	
}//class TutorialPage
