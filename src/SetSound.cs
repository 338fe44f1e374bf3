using UnityEngine;

public class SetSound : MonoBehaviour {

    private GlobalDataBehaviour globaldata;

    // Use this for initialization
    void Start()
    {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
    }

    // Update is called once per frame
    void Update()
    {
        // Applied every frame, so a change to the sound setting takes effect without restarting
        // the scene; any value other than 1 mutes.
        if (globaldata.gamedata.sound == 1)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
    }
}
