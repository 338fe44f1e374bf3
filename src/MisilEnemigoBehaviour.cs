/*
 * Moves an enemy missile along its own x toward a y worked out from the top screen limit over
 * timetomove seconds, and destroys it when it arrives. Update freezes while paused and destroys
 * the missile once the ship leaves phase 1 or the game is over. Hitting the player always resets
 * the combo and destroys the missile. What else happens depends on the shield.
 */
using UnityEngine;

public class MisilEnemigoBehaviour : MonoBehaviour 
{
	public float timetomove;
	private float starttime;
	private Vector3 startpoint;
	private Vector3 endpoint;
	private bool moviendo;
	GameBehaviour gamebehaviour;
	ScoreBehaviour scorebehaviour;

	// Use this for initialization
	void Start () 
	{
		gamebehaviour = GameObject.Find("fondo").GetComponent<GameBehaviour>();
		scorebehaviour = GameObject.Find("Score").GetComponent<ScoreBehaviour>();

		// An unset (zero) timetomove falls back to 4 seconds, so the lerp fraction has a nonzero
		// divisor.
		if(timetomove==0)
		{
			timetomove=4;
		}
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
		endpoint = new Vector3(transform.position.x,Camera.main.ScreenToWorldPoint(new Vector3(0,GameBehaviour.toplimit+renderer.bounds.max.y+10,0)).y,transform.position.z);
	}
	
	void RunMove()
	{
		if(moviendo)
		{
			float distancia = Time.time - starttime;
			// For example, 1 s into a 4 s trip gives 0.25. At 1 or more the missile has arrived
			// and is destroyed.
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

		switch(coll.gameObject.tag)
		{
			case "Player":
			scorebehaviour.ResetCombo();
			// OvniBehaviour.SetShield sets this static flag. With it on, the explosion is at the
			// missile, the hit counts for the missile achievement and no life is lost. Without it,
			// the explosion is at the player and a life is taken.
			if(OvniBehaviour.shield)
			{
				CrearExplosion(gameObject.transform.position);
				gamebehaviour.IncreaseAchievementMissil(true);
			}
			else
			{
				CrearExplosion(coll.gameObject.renderer.transform.position);
				gamebehaviour.SubsLife(true);
			}

			Destroy(gameObject);

			break;
		}
	}

	void CrearExplosion(Vector3 posicion)
	{
		GameObject explosion = (GameObject)(Instantiate(Resources.Load ("Prefabs/Explosion")));
		explosion.transform.position = posicion;
	}
}
