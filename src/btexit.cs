using UnityEngine;
using System.Collections;

/// <summary>
/// Quits the application after a short delay for the click sound.
/// </summary>
public class btexit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}//void Start
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D == Physics2D.OverlapPoint (worldPoint)) {
				audio.Play ();
				StartCoroutine (Salir());
			}//if the option has been touched
		}//touch detect	
		
	}//void Update
	
	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	IEnumerator Salir(){
		//Hacemos el delay mientras suena
		audio.Play ();
		yield return new WaitForSeconds(.1F);	
		Application.Quit ();
	}//IEnumerator Salir
}//btexit
