/*
 * Controls the player's ship through the phases in the static ovnistatus. Phase 0 slides the ship
 * from y 36 down to 18.3 over one second, then switches to 1. Phase 1 handles tilt and arrow-key
 * movement, clamped to the screen limits, plus shooting. Phase 2 slides the ship back up to 36 and
 * destroys it. Shots use five slots; a slot is free once its missile object is destroyed, and the
 * missileft icons show how many are free. shield and fastshoot are static so other scripts can
 * read them, and ItemIndicatorBehaviour sets them through SetShield and SetFastShoot.
 */
using UnityEngine;

public class OvniBehaviour : MonoBehaviour
{
	public static bool shield;
	public static bool fastshoot;

	private int n_misilesovni = 5;
	private GameObject[] misilesovni;
	private MisilOvniBehaviour misilovnibehaviour;

	public static int ovnistatus = 0;//0 = aparece, 1 = jugando, 2 = se va

	private float timetomove;
	private float starttime;
	private Vector3 startpoint;
	private Vector3 endpoint;
	private bool moviendo;

	// Use this for initialization
	void Start ()
	{
		misilesovni = new GameObject[n_misilesovni];
		// ovnistatus is static and outlives any ship, so each new ship resets it to 0 to start
		// with its entry slide.
		ovnistatus = 0;
	}

	void Update ()
	{
		if(PauseButtonBehaviour.gamepaused)
		{
			return;
		}

		// While gameresumed is set, the ship also stays frozen.
		if(PauseButtonBehaviour.gameresumed)
		{
			return;
		}

		if(ovnistatus==0)
		{
			if(!moviendo)
			{
				InitializeMove();
			}
			else
			{
				RunMove();
			}
		}

		if(ovnistatus==2)
		{
			if(!moviendo)
			{
				InitializeMove();
			}
			else
			{
				RunMove();
			}
		}

		if(ovnistatus==1 && !GameBehaviour.gameisover)
		{
			// Tilt is added directly as world units per frame, so movement speed depends on frame
			// rate.
			transform.Translate (Input.acceleration.x, 0, 0);

			if (Input.GetKey ("left"))
			{
				Vector3 newpos = transform.position;
				newpos.x-= 0.08f;
				transform.position = newpos;
			}
			if (Input.GetKey ("right"))
			{
				Vector3 newpos = transform.position;
				newpos.x+= 0.08f;
				transform.position = newpos;
			}

			Vector3 limiteinferiorizquierda = Camera.main.ScreenToWorldPoint(new Vector3(GameBehaviour.leftlimit, GameBehaviour.bottomlimit, 0));
			Vector3 limitesuperiorderecha = Camera.main.ScreenToWorldPoint(new Vector3(GameBehaviour.rightlimit, GameBehaviour.toplimit, 0));

			// Keeps the whole ship inside the limits: the x range shrinks by half the sprite width
			// on each side, and the y range by 1 unit at the top and bottom.
			transform.position = new Vector3(	Mathf.Clamp(transform.position.x,
			                                                limiteinferiorizquierda.x+renderer.bounds.size.x/2,
			                                                limitesuperiorderecha.x-renderer.bounds.size.x/2),
			                                 	Mathf.Clamp(transform.position.y,
			                                            limiteinferiorizquierda.y+1,
			                                            limitesuperiorderecha.y-1),
			                                 	transform.position.z);

			if(Input.GetMouseButtonDown(0) || Input.GetKeyDown("space"))
			{
				ShootMissile();
			}

			DrawMissilesLeft();
		}
	}

	void InitializeMove()
	{
		moviendo = true;
		starttime=Time.time;
		// Entry and exit both take one second.
		timetomove=1;

		if(ovnistatus==0)
		{
			startpoint = new Vector3(0,36f,0);
			endpoint = new Vector3(0,18.3f,0);
		}

		if(ovnistatus==2)
		{
			startpoint = new Vector3(transform.position.x,18.3f,0);
			endpoint = new Vector3(transform.position.x,36f,0);
		}
	}

	void RunMove()
	{
		if(moviendo)
		{
			float distancia = Time.time - starttime;
			float distanciaporcentual = distancia / timetomove;
			transform.position = Vector3.Lerp(startpoint, endpoint, distanciaporcentual);

			if(distanciaporcentual>=1)
			{
				moviendo = false;

				if(ovnistatus==0)
				{
					ovnistatus=1;
				}

				// This check comes after 0 has become 1, so a finished entry never lands here.
				// Only a finished exit destroys the ship.
				if(ovnistatus==2)
				{
					Destroy(gameObject);
				}
			}
		}
	}

	void ShootMissile()
	{
		// The first free slot gets the new missile. When all five are in flight, the shot is
		// ignored and no sound plays.
		for(int x=0;x<n_misilesovni;x++)
		{
			if(misilesovni[x]==null)
			{
				misilesovni[x] = (GameObject)(Instantiate(Resources.Load ("Prefabs/MisilOvni")));

				Vector3 shootposition = transform.position;

				// The missile spawns at the ship's bottom edge, at z -1.
				shootposition.y=shootposition.y-(transform.renderer.bounds.size.y/2);
				shootposition.z = -1;

				misilesovni[x].transform.position = shootposition;

				MisilOvniBehaviour mb = misilesovni[x].GetComponent<MisilOvniBehaviour> ();

				if(!fastshoot)
				{
					mb.timetomove = 4;
				}
				else
				{
					mb.timetomove = 1;
				}

				audio.Play();
				break;
			}
		}
	}

	void DrawMissilesLeft()
	{
		GameObject ml;
		int cont=0;

		for(int x=0;x<n_misilesovni;x++)
		{
			if(misilesovni[x]==null)
			{
				cont++;
			}
		}

		// The icons are named missileft1 to missileft5. For example, with 3 free slots, icons 1 to
		// 3 show and 4 and 5 are hidden.
		for(int x=1;x<6;x++)
		{
			ml = GameObject.Find("missileft"+x);
			ml.renderer.enabled = x<=cont?true:false;
		}
	}

	public void SetShield(bool activar)
	{
		GameObject ovnishield = GameObject.Find("OvniShield");
		ovnishield.GetComponent<SpriteRenderer>().renderer.enabled = activar;
		shield = activar;
	}

	public void SetFastShoot(bool activar)
	{
		fastshoot = activar;
	}
}
