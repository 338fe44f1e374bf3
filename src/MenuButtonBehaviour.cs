/*
 * A tap on a menu button plays its sound, waits 0.1 s, then writes buttonaction into
 * MainMenuControl.menu. MainMenuControl switches panels on its next Update when it sees the
 * changed value.
 */
using UnityEngine;
using System.Collections;

public class MenuButtonBehaviour : MonoBehaviour 
{
	public int buttonaction;
	MainMenuControl mainmenucontrol;

	// Use this for initialization
	void Start () 
	{
		mainmenucontrol = GameObject.Find("Main Camera").GetComponent<MainMenuControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			if(collider2D == Physics2D.OverlapPoint(tap))
			{
				StartCoroutine("OptionClick");
			}
		}
	}

	IEnumerator OptionClick()
	{
		audio.Play();
		yield return new WaitForSeconds(0.1f);
		mainmenucontrol.menu=buttonaction;
	}
}
