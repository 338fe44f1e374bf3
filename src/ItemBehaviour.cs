/*
 * Moves a pickup along its own x toward a y worked out from the top screen limit over timetomove
 * seconds, then destroys it. Touching the player applies the effect picked by the object's name.
 * Start caches the game, score and indicator components that receive that effect. Update freezes
 * while paused and destroys the pickup once the ship leaves phase 1 or the game is over. After a
 * pickup, DestroyItem plays the sound and hides the sprite for one second before destroying, and
 * itemdestroyed stops a second touch from applying the effect twice.
 */
using UnityEngine;
using System.Collections;

public class ItemBehaviour : MonoBehaviour
{
	public float timetomove;
	private float starttime;
	private Vector3 startpoint;
	private Vector3 endpoint;
	private bool moviendo;
	private bool itemdestroyed;
	GameBehaviour gamebehaviour;
	ScoreBehaviour scorebehaviour;
	private ItemIndicatorBehaviour itemindicatorbehaviour;

	// Use this for initialization
	void Start ()
	{
		#region movement

		// An unset (zero) timetomove falls back to 5 seconds, so RunMove never divides by zero.
		if(timetomove==0)
		{
			timetomove=5;
		}

		#endregion

		itemdestroyed = false;
		
		#region scenarioreferences

		gamebehaviour = GameObject.Find("fondo").GetComponent<GameBehaviour>();
		scorebehaviour = GameObject.Find("Score").GetComponent<ScoreBehaviour>();
		itemindicatorbehaviour = GameObject.Find ("ItemIndicator").GetComponent<ItemIndicatorBehaviour> ();

		#endregion
	}

	// Update is called once per frame
	void Update ()
	{
		if(PauseButtonBehaviour.gamepaused)
		{
			return;
		}

		if(OvniBehaviour.ovnistatus!=1 || GameBehaviour.gameisover)
		{
			Destroy(gameObject);
		}

		if(!moviendo)
		{
			InitializeMove();
		}

		RunMove();
	}

	void InitializeMove()
	{
		moviendo = true;
		starttime=Time.time;
		startpoint = transform.position;
		// Only y changes: x and z stay at the current position, and y comes from turning a screen
		// point at toplimit plus an offset into world space.
		endpoint = new Vector3(transform.position.x,Camera.main.ScreenToWorldPoint(new Vector3(0,GameBehaviour.toplimit+renderer.bounds.max.y+10f,0)).y,transform.position.z);
	}

	void RunMove()
	{
		if(moviendo)
		{
			float distancia = Time.time - starttime;
			// Share of the trip done; for example, 2.5 s into a 5 s move gives 0.5, which is
			// halfway. Lerp clamps anything above 1, so on its last frame the pickup sits exactly
			// on endpoint.
			float distanciaporcentual = distancia / timetomove;
			transform.position = Vector3.Lerp(startpoint, endpoint, distanciaporcentual);

			if(distanciaporcentual>=1)
			{
				moviendo = false;
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) 
	{
		if(OvniBehaviour.ovnistatus!=1 || GameBehaviour.gameisover)
		{
			return;
		}

		if(itemdestroyed)
		{
			return;
		}

		switch(coll.gameObject.tag)
		{
			case "Player":
			// MisilOvniBehaviour.GenerateItem gives each pickup one of these six names. Any other
			// name grants nothing, but the pickup is still counted and destroyed.
			switch(this.name)
			{
					case "itemextralife":
					gamebehaviour.AddLife();
					break;

					case "itemshield":
					itemindicatorbehaviour.StartItem("shield");
					break;

					case "itemfastshoot":
					itemindicatorbehaviour.StartItem("fastshoot");
					break;

					case "itempointsten":
					scorebehaviour.SumScore(10);
					break;

					case "itempointsfive":
					scorebehaviour.SumScore(5);
					break;

					case "itempointstwo":
					scorebehaviour.SumScore(2);
					break;
				}
			gamebehaviour.IncreaseAchievementItem(name);
			StartCoroutine("DestroyItem");	
			break;
		}
	}

	IEnumerator DestroyItem()
	{
		gameObject.audio.Play ();
		GetComponent<SpriteRenderer>().sprite = null;
		// OnTriggerEnter2D returns early once this is set, so touches during the one-second wait
		// do nothing.
		itemdestroyed = true;
		yield return new WaitForSeconds (1.0f);

		Destroy (gameObject);
	}
}
