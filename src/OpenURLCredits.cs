/*
 * Opens the URL set in the inspector in the default browser when a click lands on this object's
 * collider.
 */
using UnityEngine;

public class OpenURLCredits : MonoBehaviour
{
	public string URL;

	void Start ()
	{
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tap = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(collider2D == Physics2D.OverlapPoint(tap))
			{
				Application.OpenURL(URL);
			}
		}
	}
}
