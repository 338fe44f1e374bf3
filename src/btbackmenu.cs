using UnityEngine;

/// <summary>
/// Loads the MainMenu scene as soon as it is tapped, with no sound or delay.
/// </summary>
public class btbackmenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D == Physics2D.OverlapPoint (worldPoint)) {
				// Leaving from the pause must restart time, or the menu's timed clicks never finish.
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
			}
		}//touch detect

	}//void Update
}
