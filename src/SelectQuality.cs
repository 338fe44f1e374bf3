/*
 * When this quality option button is tapped, it stores its qualityvalue as the chosen quality,
 * saves it, and shows the marker of whichever option is now selected.
 */
using UnityEngine;

public class SelectQuality : MonoBehaviour {

    private GlobalDataBehaviour globaldata;
    public int qualityvalue;

    // Use this for initialization
    void Start()
    {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();

        changeinterfazselectquality();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))        // Mouse o dedo
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchpos = new Vector2(wp.x, wp.y);

            if (collider2D == Physics2D.OverlapPoint(touchpos))
            {
                audio.Play();
                globaldata.gamedata.quality = qualityvalue;
                changeinterfazselectquality();
                globaldata.gamedata.SaveGameData();
            }
        }
    }
    
    void changeinterfazselectquality()
    {
        for (int i = 0; i < 3; i++)
        {
            // Exactly one of selectquality0 to selectquality2 is visible: the one matching the
            // stored quality. A stored value outside 0 to 2 hides all three.
            GameObject.Find("selectquality" + i).renderer.enabled = (i == globaldata.gamedata.quality ? true : false);
        }
    }
}
