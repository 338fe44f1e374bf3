/*
 * Button that connects to or disconnects from Google Play Games, keeping its label and the mnearth
 * icon matched to the real connection state. Update polls connected() every frame and redraws only
 * when the result differs from the cached onlineserviceconnected, so sign-ins that finish later
 * still show up. A click runs ConnectOnlineService, which shows "..." and then signs in or out.
 * Signing out saves autologongoogleplay as 2.
 */
using UnityEngine;
using System.Collections;

public class MNOnlineService : MonoBehaviour {

	GlobalDataBehaviour globaldata;
	public bool mustadjusttext;
	bool onlineserviceconnected;

	myGooglePlayGames googlesocial;


	void Start ()
	{
		globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
		googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
		onlineserviceconnected = false;
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			if(collider2D == Physics2D.OverlapPoint(tap))
			{
				StartCoroutine("ConnectOnlineService");
			}
		}

		CheckOnlineServices();

		// The coroutine sets this flag to ask for a label redraw on the next frame. It is public,
		// so code outside this class may set it too.
		if(mustadjusttext)
		{
			SetTexts();
			mustadjusttext = false;
		}
	}

	void CheckOnlineServices()
	{
		if(onlineserviceconnected!=googlesocial.connected())
		{
			onlineserviceconnected = googlesocial.connected();

			SetTexts();
			// The sprite name comes from the state, for example "Sprites/mnearthon" when connected
			// and "Sprites/mnearthoff" when not.
			GameObject.Find ("mnearth").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/mnearth"+(onlineserviceconnected?"on":"off"));

			if(onlineserviceconnected)
			{
				// A value of 1 records that the player connected; ConnectOnlineService stores 2 when
				// they choose to disconnect.
				globaldata.gamedata.autologongoogleplay = 1;
				globaldata.gamedata.SaveGameData();
			}
		}

	}

	void SetTexts()
	{
		switch(globaldata.gamedata.language)
		{
			case "esp":
			GameObject.Find ("txonline").GetComponent<TextMesh>().text = onlineserviceconnected?"Desconectar":"Conectar";
			break;

			default:
			GameObject.Find ("txonline").GetComponent<TextMesh>().text = onlineserviceconnected?"Disconnect":"Connect";
			break;
		}
	}

	IEnumerator ConnectOnlineService()
	{
		audio.Play();
		GameObject.Find ("txonline").GetComponent<TextMesh>().text = "...";
		// The 0.1 s wait lets the "..." label and the click sound start before the sign-in or
		// sign-out call.
		yield return new WaitForSeconds(0.1f);

		if(!googlesocial.connected())
		{
			googlesocial.GooglePlayGamesAuth();
			// Redraws the label even when sign-in fails and the state does not change.
			mustadjusttext = true;
		}
		else
		{
			googlesocial.GooglePlayGamesSingOut();
			globaldata.gamedata.autologongoogleplay = 2;
			globaldata.gamedata.SaveGameData();
			Instantiate(Resources.Load("Prefabs/DBGPlayDisconnect"));
		}
	}
}
