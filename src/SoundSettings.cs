/*
 * Toggles the sound setting when this button is tapped, saves it, and then calls AdjustLanguage on
 * the MainMenu object, so that call runs after the new value is stored.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour {

    private GlobalDataBehaviour globaldata;
    private AdjustLanguangeMenu adjustlanguage;

    // Use this for initialization
    void Start()
    {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        adjustlanguage = GameObject.Find("MainMenu").GetComponent<AdjustLanguangeMenu>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))        // Mouse or Touch
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchpos = new Vector2(wp.x, wp.y);

            if (collider2D == Physics2D.OverlapPoint(touchpos))
            {
                // Flips between 1 and 0; any stored value other than 1 becomes 1.
                globaldata.gamedata.sound = (globaldata.gamedata.sound == 1 ? 0 : 1);
                globaldata.gamedata.SaveGameData();

                adjustlanguage.AdjustLanguage();
            }
        }
    }

}
