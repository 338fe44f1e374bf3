/*
 * Achievements button for the Google Play Games service. Each frame it checks for a tap on its
 * collider and swaps the menu sprite when the connection state changes. A tap plays the sound,
 * waits 0.1 seconds, opens the achievements screen only if the service is connected and logs the
 * screen view.
 */
using UnityEngine;
using System.Collections;

public class btOnlineAchievements : MonoBehaviour {
	
	myGooglePlayGames googlesocial;
	/// <summary>
	/// Connection state currently shown by the sprite; it starts false, so a service that is
	/// already connected swaps in the "on" sprite on the first Update.
	/// </summary>
	bool onlineserviceconnected = false;
	GlobalDataBehaviour globaldata;
	
	// Use this for initialization
	void Start () {
		googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames> ();
		onlineserviceconnected = false;
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour> ();
	}//void Start
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (collider2D == Physics2D.OverlapPoint (worldPoint)) {
				StartCoroutine (ShowOnlineAchievements());
			}
		}//touch detect
		CheckOnlineServices ();
		
	}//void Update
	
	void CheckOnlineServices(){
		if (onlineserviceconnected != googlesocial.connected()) {
			onlineserviceconnected = googlesocial.connected ();
			// Loads Sprites/mnachievementon or Sprites/mnachievementoff from Resources onto the
			// mnachievements renderer.
			GameObject.Find ("mnachievements").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Sprites/mnachievement" + (onlineserviceconnected ? "on" : "off"));
		}
	}//void CheckOnlineServices
	
	IEnumerator ShowOnlineAchievements(){
		//Hacemos el delay mientras suena
		audio.Play ();
		// The short wait lets the click sound start before the achievements screen takes over.
		yield return new WaitForSeconds(.1F);
		
		if (googlesocial.connected()) {
			googlesocial.ShowAchievements();
		}
		
		// Logged whether or not the service was connected and the screen opened.
		globaldata.GALogScreen ("Achievements View");
		
	}//IEnumerator ShowOnlineAchievements
}//class btOnlineAchievements
