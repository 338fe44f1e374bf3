/*
 * Toggles the game between paused and running when this button is tapped, and shares that state
 * through two static flags that other behaviours check each frame. Pausing spawns the pause menu
 * prefab, swaps the button sprite and freezes scaled time. Resuming removes the menu, restores the
 * sprite and sets the time scale back to 1.
 */
using UnityEngine;

public class PauseButtonBehaviour : MonoBehaviour {

    public static bool gamepaused;
    public static bool gameresumed;

    private GlobalDataBehaviour globaldata;
    private myGooglePlayGames googlesocial;

	// Use this for initialization
	void Start () {
        // A static flag keeps its value across scene loads, so it is cleared whenever this button
        // starts; otherwise a new round could begin paused.
        gamepaused = false;
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        googlesocial = GameObject.Find("GooglePlayGames").GetComponent<myGooglePlayGames>();
	}
	
	// Update is called once per frame
	void Update () {
        // Cleared at the start of every frame, so gameresumed is true only during the frame in
        // which a tap resumed play.
        gameresumed = false;

        if (Input.GetMouseButtonDown(0))        // Mouse or Touch
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchpos = new Vector2(wp.x, wp.y);

            // OverlapPoint returns a single collider at the touch point, so the toggle fires only
            // when that collider is this button's own.
            if (collider2D == Physics2D.OverlapPoint(touchpos))
            {
                gamepaused = !gamepaused;
                if (!gamepaused)
                {
                    Debug.Log("Juego reanudado");
                    gameresumed = true;
                    GameObject pausemenu = GameObject.Find ("Pause");
                    if (pausemenu != null) 
                        Destroy (pausemenu);
                    GetComponent <SpriteRenderer>().sprite = Resources.Load <Sprite> ("Sprites/btpauseoff");
                    Time.timeScale = 1;
                }
                else
                {
                    Debug.Log("Juego pausado");
                    Achivement();
                    // The instance is renamed "Pause" because resuming looks it up by that exact
                    // name to destroy it.
                    GameObject pausemenu = (GameObject)Instantiate(Resources.Load("Prefabs/Pause"));
                    pausemenu.name = "Pause";
                    GetComponent <SpriteRenderer>().sprite = Resources.Load <Sprite> ("Sprites/btpauseon");
                    Time.timeScale = 0;
                }
            }
        }
	}

    private void Achivement()
    {
        if (googlesocial.connected())
        {
            googlesocial.UnlockAchievement ("ACHIEVEMENT_ID_RESPONSABLE");
        }
    }
}
