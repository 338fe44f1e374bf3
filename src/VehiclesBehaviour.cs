using UnityEngine;

/// <summary>
/// Moves a vehicle across the screen, from just off one edge to just off the other, over timetomove
/// seconds, then destroys it.
/// </summary>
public class VehiclesBehaviour : MonoBehaviour {

	public float timetomove;
	public bool movetoright = true;
	Vector3 startpoint;
	Vector3 endpoint;
	float starttime; //Time at which the animation started.
	bool moviendo;

	// Use this for initialization
	void Start () {
		// Quality 0 is the low setting. On it the movement particle child is removed.
		if(GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour> ().gamedata.quality == 0){
			//LOW
			foreach (Transform vehiclechildren in gameObject.transform) {
				if(vehiclechildren.name == "ParticulaMovimiento"){
					Destroy(vehiclechildren.gameObject);
				}//if the particle found
			}//kill the particle		
		}//LOW setting
		
		// An unset duration of 0 would divide by zero in DoMove, so it defaults to 6 seconds.
		if (timetomove == 0)
			this.timetomove = 6f;
	}//void Start
	
	// Update is called once per frame
	void Update () {
		// While the game is paused Time.timeScale is 0, so Time.time stands still too and the
		// vehicle resumes where it stopped.
		if(PauseButtonBehaviour.gamepaused)
			return;

		//if is not moving yet initialize the moving variables
		if (!moviendo)
			InitializeMove ();
			
		DoMove ();

	}//void Update
	
	void InitializeMove(){
		moviendo = true;
		starttime = Time.time;
		// Both ends sit 5 pixels beyond the play limits plus one sprite width, so the vehicle
		// appears and leaves fully off screen.
		startpoint = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector3 (GameBehaviour.leftlimit - 5, 0, 0)).x - renderer.bounds.size.x, transform.position.y, transform.position.z);
		endpoint = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector3 (GameBehaviour.rightlimit + 5, 0, 0)).x + renderer.bounds.size.x, transform.position.y, transform.position.z);
		if (!movetoright) { //is moving to the left
			Vector3 swappoint = startpoint;
			startpoint = endpoint;
			endpoint = swappoint;
			// Boats are not mirrored when moving left. Every other vehicle is turned 180 degrees
			// about Y.
			if (name != "Barco" && name != "BarcoActivistas")
				transform.Rotate(new Vector3(0, 180, 0));
		}
	}//void InitializeMove

	void DoMove(){
		if (moviendo) {
			float timeelapsed = Time.time - starttime;
			float timepoint = timeelapsed / timetomove;
			transform.position = Vector3.Lerp (startpoint, endpoint, timepoint);
			// On arrival the spawner count is lowered. An enemy that escapes also resets the run
			// of enemies destroyed in a row.
			if (timepoint >= 1f) {
				moviendo = false;
				SpawnerBehaviour.numspawned --;
				if(gameObject.tag == "Enemy")
					GameBehaviour.enemiesdestroyedinarow = 0;
						
				Destroy (gameObject);
			}
		}
	}//void DoMove

}//VehiclesBehaviour
