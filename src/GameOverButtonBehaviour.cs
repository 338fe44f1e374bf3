/*
 * On a click or tap over this object's 2D collider, plays its sound, then after 0.1 seconds writes
 * buttonaction into the camera's GameOver.opcion, which makes GameOver leave the scene.
 */
using UnityEngine;
using System.Collections;

public class GameOverButtonBehaviour : MonoBehaviour {

	public int buttonaction;
	private GameOver gameover;
	
	// Use this for initialization
	void Start () {
		gameover = GameObject.Find("Main Camera").GetComponent<GameOver>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			if (collider2D == Physics2D.OverlapPoint(touchPos))
			{
				StartCoroutine(OptionClick());
			}
		}
	}

	IEnumerator OptionClick(){
		audio.Play();
		yield return new WaitForSeconds(.1f);
		gameover.opcion=buttonaction;
	}

}
