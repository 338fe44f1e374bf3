/*
 * Spawns enemy and friendly vehicles over time, with difficulty rising as enemies are destroyed.
 * Each frame, Update picks a difficulty level from the static destroyed count and copies that
 * level's row of a fixed eight-row table into the spawn fields; on a timer, it rolls whether to
 * spawn. CreateSpawn chooses friend or enemy and one of three vehicle kinds. The Create methods
 * then instantiate the prefab, set its movement, and give enemies shooting values from the same
 * row. Both counters are public static, so they can be read or changed from outside this class.
 */
using UnityEngine;

public class SpawnerBehaviour : MonoBehaviour {

    /// <summary>
    /// Holds one parameter row per difficulty level, indexed 0 to 7; Update keeps the level within
    /// that range.
    /// </summary>
    private class Difficulty
    {
        /// <summary>
        /// num_vehiculo caps the spawn count and tiempo_aparicion_vehiculo is the spawn interval in
        /// seconds. The two probabilidad_aparicion fields feed the spawn and friend rolls, and
        /// velocidad_maxima_vehiculo bounds a vehicle's timetomove. The three disparo fields are
        /// copied unchanged onto each enemy's EnemyShooting.
        /// </summary>
        public class DifficultyParameters
        {
            public int num_vehiculo;
            public float tiempo_aparicion_vehiculo;
            public float probabilidad_aparicion_vehiculo;
            public float probabilidad_aparicion_inocente;
            public float velocidad_maxima_vehiculo;

            public float tiempo_disparo;
            public float probabilidad_disparo;
            public float velocidad_maxima_disparo;
        }
        
        public DifficultyParameters[] difficultyparameters;

        public Difficulty()
        {
            // Eight rows, matching the level cap of 7 in Update, so adding a level means growing
            // this array and raising that cap together.
            difficultyparameters = new DifficultyParameters[8];


            // Row 0 has a 1 second interval, a 50% spawn roll and at most 3 spawns, so it averages
            // one spawn every 2 seconds until the cap is reached.
            difficultyparameters[0] = new DifficultyParameters();
            difficultyparameters[0].num_vehiculo = 3;
            difficultyparameters[0].tiempo_aparicion_vehiculo = 1.0f;
            difficultyparameters[0].probabilidad_aparicion_vehiculo = 0.5f;
            difficultyparameters[0].probabilidad_aparicion_inocente = 0.01f;
            difficultyparameters[0].velocidad_maxima_vehiculo = 7.0f;
            difficultyparameters[0].tiempo_disparo = 1.0f;
            difficultyparameters[0].probabilidad_disparo = 0.2f;
            difficultyparameters[0].velocidad_maxima_disparo = 4.0f;

            difficultyparameters[1] = new DifficultyParameters();
            difficultyparameters[1].num_vehiculo = 3;
            difficultyparameters[1].tiempo_aparicion_vehiculo = 1.0f;
            difficultyparameters[1].probabilidad_aparicion_vehiculo = 0.5f;
            difficultyparameters[1].probabilidad_aparicion_inocente = 0.2f;
            difficultyparameters[1].velocidad_maxima_vehiculo = 6.0f;
            difficultyparameters[1].tiempo_disparo = 1.0f;
            difficultyparameters[1].probabilidad_disparo = 0.3f;
            difficultyparameters[1].velocidad_maxima_disparo = 3.0f;

            difficultyparameters[2] = new DifficultyParameters();
            difficultyparameters[2].num_vehiculo = 4;
            difficultyparameters[2].tiempo_aparicion_vehiculo = 1.0f;
            difficultyparameters[2].probabilidad_aparicion_vehiculo = 0.6f;
            difficultyparameters[2].probabilidad_aparicion_inocente = 0.3f;
            difficultyparameters[2].velocidad_maxima_vehiculo = 5.0f;
            difficultyparameters[2].tiempo_disparo = 1.0f;
            difficultyparameters[2].probabilidad_disparo = 0.4f;
            difficultyparameters[2].velocidad_maxima_disparo = 2.5f;

            difficultyparameters[3] = new DifficultyParameters();
            difficultyparameters[3].num_vehiculo = 4;
            // From row 3 on, the interval halves to 0.5 seconds; with a 0.5 roll, that averages
            // one spawn per second.
            difficultyparameters[3].tiempo_aparicion_vehiculo = 0.5f;
            difficultyparameters[3].probabilidad_aparicion_vehiculo = 0.5f;
            difficultyparameters[3].probabilidad_aparicion_inocente = 0.4f;
            difficultyparameters[3].velocidad_maxima_vehiculo = 4.0f;
            difficultyparameters[3].tiempo_disparo = 0.8f;
            difficultyparameters[3].probabilidad_disparo = 0.5f;
            difficultyparameters[3].velocidad_maxima_disparo = 2.0f;

            difficultyparameters[4] = new DifficultyParameters();
            difficultyparameters[4].num_vehiculo = 5;
            difficultyparameters[4].tiempo_aparicion_vehiculo = 0.5f;
            difficultyparameters[4].probabilidad_aparicion_vehiculo = 0.5f;
            difficultyparameters[4].probabilidad_aparicion_inocente = 0.4f;
            difficultyparameters[4].velocidad_maxima_vehiculo = 3.5f;
            difficultyparameters[4].tiempo_disparo = 0.7f;
            difficultyparameters[4].probabilidad_disparo = 0.6f;
            difficultyparameters[4].velocidad_maxima_disparo = 1.5f;

            difficultyparameters[5] = new DifficultyParameters();
            difficultyparameters[5].num_vehiculo = 5;
            difficultyparameters[5].tiempo_aparicion_vehiculo = 0.5f;
            difficultyparameters[5].probabilidad_aparicion_vehiculo = 0.6f;
            difficultyparameters[5].probabilidad_aparicion_inocente = 0.4f;
            difficultyparameters[5].velocidad_maxima_vehiculo = 3.0f;
            difficultyparameters[5].tiempo_disparo = 0.6f;
            difficultyparameters[5].probabilidad_disparo = 0.7f;
            difficultyparameters[5].velocidad_maxima_disparo = 1.0f;

            difficultyparameters[6] = new DifficultyParameters();
            difficultyparameters[6].num_vehiculo = 6;
            difficultyparameters[6].tiempo_aparicion_vehiculo = 0.5f;
            difficultyparameters[6].probabilidad_aparicion_vehiculo = 0.7f;
            difficultyparameters[6].probabilidad_aparicion_inocente = 0.4f;
            difficultyparameters[6].velocidad_maxima_vehiculo = 2.5f;
            difficultyparameters[6].tiempo_disparo = 0.5f;
            difficultyparameters[6].probabilidad_disparo = 0.8f;
            difficultyparameters[6].velocidad_maxima_disparo = 1.0f;

            difficultyparameters[7] = new DifficultyParameters();
            difficultyparameters[7].num_vehiculo = 6;
            difficultyparameters[7].tiempo_aparicion_vehiculo = 0.5f;
            // The top row spawns on every tick that is under the cap, since Random.value never
            // exceeds 1.0.
            difficultyparameters[7].probabilidad_aparicion_vehiculo = 1.0f;
            difficultyparameters[7].probabilidad_aparicion_inocente = 0.4f;
            difficultyparameters[7].velocidad_maxima_vehiculo = 2.0f;
            difficultyparameters[7].tiempo_disparo = 0.5f;
            difficultyparameters[7].probabilidad_disparo = 0.9f;
            difficultyparameters[7].velocidad_maxima_disparo = 1.0f;
        }
    }

    private Difficulty difficulty;
    public int currentdifficulty;
    /// <summary>
    /// Compared against 20 times (level + 1) to raise difficulty, and reset to 0 in Start.
    /// </summary>
    public static int enemiesdestroyed;
    private int maxspawned;
    /// <summary>
    /// Checked against maxspawned before each spawn; incremented in CreateSpawn and reset to 0 in
    /// Start.
    /// </summary>
    public static int numspawned;
    private float timetospawn;
    private float spawnprobability;
    private float spawnfriendprobability;
    private float minspeedspawned;
    private float maxspeedspawned;
    /// <summary>
    /// Seconds accumulated since the last spawn tick.
    /// </summary>
    private float time;

	// Use this for initialization
	void Start () 
    {
        // These defaults matter only until the first Update, which overwrites all of these fields
        // except minspeedspawned from the difficulty table.
        if (maxspawned == 0) maxspawned = 5;
        numspawned = 0;
        if (timetospawn == 0) timetospawn = 1.02f;
        if (spawnprobability == 0) spawnprobability = 0.5f;
        if (spawnfriendprobability == 0) spawnfriendprobability = 0.4f;
        // Fixed end of the timetomove range for every level; the table supplies the other end.
        minspeedspawned = 6f;
        difficulty = new Difficulty();
        if (currentdifficulty == 0) currentdifficulty = 0;
        enemiesdestroyed = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (PauseButtonBehaviour.gamepaused)
            return;

        // Level 0 rises after 21 destroyed enemies and level 1 after 41, and so on. The level goes
        // up at most one step per frame and stops at 7, the last table row.
        if ((enemiesdestroyed > 20 * (currentdifficulty + 1)) && (currentdifficulty < 7) )
        {
            currentdifficulty += 1;
        }

        // Re-read every frame, so a level change takes effect on the next spawn tick.
        maxspawned = difficulty.difficultyparameters[currentdifficulty].num_vehiculo;
        timetospawn = difficulty.difficultyparameters[currentdifficulty].tiempo_aparicion_vehiculo;
        spawnprobability = difficulty.difficultyparameters[currentdifficulty].probabilidad_aparicion_vehiculo;
        spawnfriendprobability = difficulty.difficultyparameters[currentdifficulty].probabilidad_aparicion_inocente;
        maxspeedspawned = difficulty.difficultyparameters[currentdifficulty].velocidad_maxima_vehiculo;
        
        time += Time.deltaTime;

        //  Creamos un barco cada 'timetospawn' segundos siempre y cuando
        //  no se haya llegado ya al máximo de barcos creados
        if (time >= timetospawn)
        {
            // The timer resets even when the cap blocks the spawn or the roll fails, so each tick
            // gets exactly one chance.
            if (numspawned < maxspawned)
            {
                // Controlamos la probabilidad de que se genere una unidad
                float prob = Random.value;

                if (prob <= spawnprobability)
                {
                    CreateSpawn();
                }
            }
            
            // Inicializamos el temporizador de aparición
            time = 0;
        }

    }

    void CreateSpawn()
    {
        bool friend = false;
        float typecar;
        
        float prob = Random.value;

        // The friend roll comes first: at level 0, about 1% of spawns are friends, and from level
        // 3 on, about 40%.
        if( prob < spawnfriendprobability )
            friend = true;
        
        // A uniform value from 0 to 3 picks the kind in roughly equal thirds: 0.7 gives a car, 1.5
        // a ship and 2.4 a submarine.
        typecar = Random.Range(0.0f, 3);

        if (typecar <= 1)
        {
            CreateCar(friend);
        }
        else if (typecar <= 2)
        {
            CreateShip(friend);
        }
        else
        {
            CreateSubmarine(friend);
        }

        numspawned++;
    }

    void CreateCar(bool friend)
    {
        GameObject go;
        VehiclesBehaviour vb;
        EnemyShooting es;
        string vehiclename;

        if (friend)
            vehiclename = "Ambulancia";
        else
            vehiclename = "Camion";

        vehiclename = "Prefabs/" + vehiclename;
        go = (GameObject)Instantiate(Resources.Load(vehiclename));
        go.name = "Vehiculo";
        vb = go.GetComponent<VehiclesBehaviour>();
        // Draws a value between the level's table value and 6: between 6 and 7 at level 0, and
        // between 2 and 6 at level 7.
        vb.timetomove = Random.Range(maxspeedspawned, minspeedspawned);
        vb.movetoright = (Random.value < 0.5f);
        // Only enemies have their EnemyShooting values set from the current row.
        if (!friend)
        {
            es = go.GetComponent<EnemyShooting>();
            es.shootingtime = difficulty.difficultyparameters[currentdifficulty].tiempo_disparo;
            es.shootingprobability = difficulty.difficultyparameters[currentdifficulty].probabilidad_disparo;
            es.maxspeedshoot = difficulty.difficultyparameters[currentdifficulty].velocidad_maxima_disparo;
        }
    }

    void CreateShip(bool friend)
    {
        GameObject go;
        VehiclesBehaviour vb;
        EnemyShooting es;
        string vehiclename;

        if (friend)
            vehiclename = "BarcoActivistas";
        else
            vehiclename = "Barco";

        // Direction is chosen before loading because leftward ships use the prefab with the Rotado
        // suffix, for example BarcoRotado.
        bool movetoright = (Random.value < 0.5f);

        if (!movetoright)
            vehiclename += "Rotado";

        vehiclename = "Prefabs/" + vehiclename;
        go = (GameObject)Instantiate(Resources.Load(vehiclename));
        go.name = "Barco";
        vb = go.GetComponent<VehiclesBehaviour>();
        // Ships add 0.5 to the drawn timetomove, so at level 0 the value lies between 6.5 and 7.5.
        vb.timetomove = Random.Range(maxspeedspawned, minspeedspawned) + 0.5f;
        vb.movetoright = movetoright;
        if (!friend)
        {
            es = go.GetComponent<EnemyShooting>();
            es.shootingtime = difficulty.difficultyparameters[currentdifficulty].tiempo_disparo;
            es.shootingprobability = difficulty.difficultyparameters[currentdifficulty].probabilidad_disparo;
            es.maxspeedshoot = difficulty.difficultyparameters[currentdifficulty].velocidad_maxima_disparo;
        }
    }

    void CreateSubmarine(bool friend)
    {
        GameObject go;
        VehiclesBehaviour vb;
        EnemyShooting es;
        string vehiclename;

        if (friend)
            vehiclename = "Batiscafo";
        else
            vehiclename = "Submarino";

        vehiclename = "Prefabs/" + vehiclename;
        go = (GameObject)Instantiate(Resources.Load(vehiclename));
        go.name = "Submarino";
        vb = go.GetComponent<VehiclesBehaviour>();

        var pos = go.transform.position;
        // Submarines are placed at a random depth between y -17 and y -23, replacing the prefab's
        // own y.
        pos.y = Random.Range (-17.0f, -23.0f);
        go.transform.position = pos;

        // Submarines add 2, giving a value from 8 to 9 at level 0 and from 4 to 8 at level 7.
        vb.timetomove = Random.Range(maxspeedspawned, minspeedspawned) + 2f;
        vb.movetoright = (Random.value < 0.5f);
		if (!friend)
		{
			es = go.GetComponent<EnemyShooting>();
			es.shootingtime = difficulty.difficultyparameters[currentdifficulty].tiempo_disparo;
			es.shootingprobability = difficulty.difficultyparameters[currentdifficulty].probabilidad_disparo;
			es.maxspeedshoot = difficulty.difficultyparameters[currentdifficulty].velocidad_maxima_disparo;
		}
    }
}
