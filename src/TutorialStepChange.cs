using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Button that moves the tutorial forward or back by stepincrement steps, for example +1 or -1.
/// </summary>
public class TutorialStepChange : MonoBehaviour {

	TutorialControl tutorialcontrol;
	public int stepincrement;

	// Use this for initialization
	void Start () {
		tutorialcontrol = GameObject.Find ("Tutorial").GetComponent<TutorialControl>();
	}

	// Update is called once per frame
	void Update () {
		// Buttons on pages that are not shown keep their renderer disabled. Without this check
		// they would still react to taps on their hidden collider.
		if(!gameObject.GetComponent<SpriteRenderer>().enabled)
			return;

		if (Input.GetMouseButtonDown (0)) {
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D == Physics2D.OverlapPoint (worldPoint)) {
				StartCoroutine (OptionClick());
			}
		}//touch detect	
	}//void Update
	
	
	/// <summary>
	/// The short wait lets the click sound start before the step change swaps the page.
	/// </summary>
	IEnumerator OptionClick(){
		//Hacemos el delay mientras suena
		audio.Play ();
		yield return new WaitForSeconds(.1F);	
		tutorialcontrol.changestep(stepincrement);
	}//IEnumerator OptionClick

	
}//TutorialStepChange
