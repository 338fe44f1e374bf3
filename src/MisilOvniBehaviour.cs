/*
 * Moves the player's missile along its own x toward a y below the bottom screen limit over
 * timetomove seconds; OvniBehaviour.ShootMissile sets this to 4, or 1 with fast shooting. Reaching
 * the end without a hit resets the combo. Hitting an Enemy scores 1, adds to the combo, may drop a
 * pickup and updates spawner and game counters. Hitting a Friend resets the combo and costs a
 * life. Hitting an enemy missile destroys both. The first missile fired in a game is flagged, and
 * its first hit feeds the first-destroyed achievement.
 */
using UnityEngine;

public class MisilOvniBehaviour : MonoBehaviour 
{
	public float timetomove;
	private float starttime;
	private Vector3 startpoint;
	private Vector3 endpoint;
	private bool moviendo;
	GameBehaviour gamebehaviour;
	ScoreBehaviour scorebehaviour;

	public bool first_missile;

	void Start () 
	{
		gamebehaviour = GameObject.Find("fondo").GetComponent<GameBehaviour>();
		scorebehaviour = GameObject.Find("Score").GetComponent<ScoreBehaviour>();

		// The first missile to start claims the game-wide shootedfirstmissile flag. Every later
		// missile gets first_missile false.
		if(!gamebehaviour.shootedfirstmissile)
		{
			gamebehaviour.shootedfirstmissile=true;
			first_missile = true;
		}
		else
		{
			first_missile = false;
		}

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
		// Subtracting the offset from bottomlimit puts the end point below the bottom limit.
		endpoint = new Vector3(transform.position.x,Camera.main.ScreenToWorldPoint(new Vector3(0,GameBehaviour.bottomlimit-(renderer.bounds.max.y+10f),0)).y,transform.position.z);
	}

	void RunMove()
	{
		if(moviendo)
		{
			float distancia = Time.time - starttime;
			float distanciaporcentual = distancia / timetomove;
			transform.position = Vector3.Lerp(startpoint, endpoint, distanciaporcentual);

			// Arriving means the missile missed, so the combo is broken before the missile is
			// removed.
			if(distanciaporcentual>=1)
			{
				moviendo = false;
				scorebehaviour.ResetCombo();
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
			case "Enemy":
			if(first_missile)
			{
				gamebehaviour.IncreaseAchievementFirstDestroyed(true);
			}
			gamebehaviour.SetEnemyDestroyedType(coll.gameObject.name);
			scorebehaviour.SumScore(1);
			scorebehaviour.AddCombo();
			CrearExplosion(coll.gameObject.renderer.transform.position);
			GenerateItem(coll.gameObject.renderer.transform.position);
			// numspawned goes down for both enemies and friends. enemiesdestroyed goes up only for
			// enemies.
			SpawnerBehaviour.numspawned--;
			SpawnerBehaviour.enemiesdestroyed++;
			// Destroy takes effect at the end of the frame, so the counter update after it still
			// runs.
			Destroy(coll.gameObject);
			Destroy(gameObject);
			gamebehaviour.enemies_destroyed++;
			break;

			case "Friend":
			if(first_missile)
			{
				gamebehaviour.IncreaseAchievementFirstDestroyed(false);
			}
			scorebehaviour.ResetCombo();
			CrearExplosion(coll.gameObject.renderer.transform.position);
			SpawnerBehaviour.numspawned--;
			Destroy(coll.gameObject);
			Destroy(gameObject);
			gamebehaviour.innocents_destroyed++;
			gamebehaviour.SubsLife(false);
			break;

			case "MisilEnemigo":
			CrearExplosion(coll.gameObject.renderer.transform.position);
			Destroy(coll.gameObject);
			Destroy(gameObject);
			gamebehaviour.IncreaseAchievementMissil(false);
			break;
		}
	}

	void CrearExplosion(Vector3 posicion)
	{
		GameObject explosion = (GameObject)(Instantiate(Resources.Load ("Prefabs/Explosion")));
		explosion.transform.position = posicion;
	}

	void GenerateItem(Vector3 posicion)
	{
		float random;
		string itemname = string.Empty;
		random = Random.value;

		// 15% of kills drop anything at all. A second roll then picks which pickup.
		if(random<=0.15f)
		{
			random = Random.value;
			// The second roll's bands are: extra life up to 0.05 (only below maxlifes), fast shoot
			// up to 0.19, shield up to 0.34, ten points up to 0.50, five up to 0.70, and two
			// points for the rest. At full lives, a roll at or below 0.05 falls through to fast
			// shoot, making it 19%. An extra life therefore drops on about 0.15 × 0.05 = 0.75% of
			// kills.
			if(random<=0.05f && gamebehaviour.lifes<gamebehaviour.maxlifes)
			{
				itemname = "itemextralife";
			}
			else if(random<=0.19f)
			{
				itemname = "itemfastshoot";
			}
			else if(random<=0.34f)
			{
				itemname = "itemshield";
			}
			else if(random<=0.50f)
			{
				itemname = "itempointsten";
			}
			else if(random<=0.70f)
			{
				itemname = "itempointsfive";
			}
			else
			{
				itemname = "itempointstwo";
			}
		}

		if(itemname!=string.Empty)
		{
			GameObject item = (GameObject)(Instantiate(Resources.Load ("Prefabs/item")));
			// ItemBehaviour switches on this name, and the sprite is loaded by the same name. z is
			// set to -1.
			item.name = itemname;
			item.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/"+itemname);
			Vector3 newpos = posicion;
			newpos.z = -1.0f;
			item.transform.position = newpos;
		}
	}
}
