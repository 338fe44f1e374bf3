/*
 * Runs the one timed power-up shown in the HUD. StartItem switches the ship between shield and
 * fast shooting, swaps the indicator icon and starts the timer. Each frame, SetBar shrinks the bar
 * until duration has passed, then calls StartItem("none") to turn off both effects. Choosing
 * either power-up turns the other off and restarts the timer, so only one is active at a time.
 * starttime also acts as the active flag: zero means no timer is running.
 */
using UnityEngine;

public class ItemIndicatorBehaviour : MonoBehaviour 
{
	public float duration;
	float starttime;
	GameObject barra;
	GameObject icono;
	string currentitem;

	// Use this for initialization
	void Start () 
	{
		// An unset (zero) duration falls back to 15 seconds.
		if(duration==0)
		{
			duration=15;
		}

		icono = GameObject.Find ("ItemIndicatorIcon");
		barra = GameObject.Find ("ItemIndicatorBar");

		currentitem = "none";
	}

	// Update is called once per frame
	void Update ()
	{
		if(starttime>0)
		{
			SetBar();
		}
	}

	public void StartItem(string item)
	{
		OvniBehaviour ovnibehave = GameObject.Find("Ovni").GetComponent<OvniBehaviour>();

		switch(item)
		{
			case "shield":

			ovnibehave.SetFastShoot(false);
			ovnibehave.SetShield(true);
			icono.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/ItemIndicatorIconShield");
			starttime=Time.time;
			barra.renderer.enabled = true;
			SetBar();
			break;

			case "fastshoot":

			ovnibehave.SetFastShoot(true);
			ovnibehave.SetShield(false);
			GameObject.Find("Ovni").GetComponent<OvniBehaviour>().SetFastShoot(true);
			icono.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/ItemIndicatorIconFastShoot");
			starttime=Time.time;
			barra.renderer.enabled = true;
			SetBar();
			break;

			case "none":

			// The expiry sound plays only when a power-up was active, so clearing while idle is
			// silent.
			if(currentitem!="none")
			{
				gameObject.audio.Play();
			}

			ovnibehave.SetFastShoot(false);
			ovnibehave.SetShield(false);
			icono.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/ItemIndicatorIconEmpty");
			starttime=0;
			barra.renderer.enabled=false;
			break;
		}

		currentitem = item;
	}

	void SetBar()
	{
		if ((Time.time-starttime)>=duration)
		{
			StartItem ("none");
		}
		else
		{
			// The bar's x scale falls in a straight line from 749 to 0. For example, with a
			// duration of 15 and 6 s gone, (15-6)/15*749 = 449.4.
			float maxx = (duration - (Time.time-starttime))/duration*749.0f;
			barra.transform.localScale = new Vector3(maxx,barra.transform.localScale.y,barra.transform.localScale.z);

			Vector3 newpos = barra.transform.position;
			// The centre goes half the bar's current width to the right of a point 0.102 inside
			// the background bar's left edge. This keeps the left edge fixed while the bar
			// shrinks.
			newpos.x = GameObject.Find("ItemIndicatorBGBar").renderer.bounds.min.x+0.102f+barra.renderer.bounds.size.x/2.0f;

			barra.transform.position = newpos;
		}
	}
}
