/*
 * Fires enemy missiles from this object at random, with at most five alive at once. While the game
 * is unpaused, a timer ticks every shootingtime seconds. On each tick, if OvniBehaviour.ovnistatus
 * is 1, ShootMissile runs with probability shootingprobability.
 */
using UnityEngine;

public class EnemyShooting : MonoBehaviour {

    GameObject[] misiles;
    int n_misiles= 5;
    public float shootingtime;
    public float shootingprobability;
    public float minspeedshoot;
    public float maxspeedshoot;
    float time;

    // Use this for initialization
    void Start () {
        misiles = new GameObject[n_misiles];
        // Zero inspector values become 1 second, a 0.1 chance and 3 for both speeds. By default,
        // each second therefore has a 10% chance of a shot.
        if (shootingtime == 0)
        {
            shootingtime = 1;
        }
        if (shootingprobability == 0)
        {
            shootingprobability = 0.1f;
        }

        if (minspeedshoot == 0)
        {
            minspeedshoot = 3;
        }
        if (maxspeedshoot == 0)
        {
            maxspeedshoot = 3;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!PauseButtonBehaviour.gamepaused)
        {
            time += Time.deltaTime;
            if (time >= shootingtime)
            {
                time = 0;
                if (OvniBehaviour.ovnistatus == 1)
                {
                    float r = Random.value;
                    if (r < shootingprobability)
                    {
                        ShootMissile();
                    }
                }
            }
        }
	}

    public void ShootMissile()
    {
        if (OvniBehaviour.ovnistatus != 1)
            return;
        for (int i = 0; i < n_misiles; i++)
        {
            // A slot frees up once its missile is destroyed, because destroyed Unity objects
            // compare equal to null. With five missiles alive, nothing fires.
            if (misiles[i] == null)
            {
                misiles[i] = (GameObject)Instantiate(Resources.Load("Prefabs/MisilEnemigo"));
                Vector3 post = transform.position;
                // The spawn point is the top edge of this renderer's bounds, at z -1.
                post.y += transform.renderer.bounds.size.y / 2;
                post.z = -1;
                misiles[i].transform.position = post;
                MisilEnemigoBehaviour misilbehaviour;
                misilbehaviour = misiles[i].GetComponent<MisilEnemigoBehaviour>();
                misilbehaviour.timetomove = Random.Range(maxspeedshoot, minspeedshoot);
                audio.Play();
                break;
            }
        }
    }

}
