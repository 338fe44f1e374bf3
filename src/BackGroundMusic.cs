/*
 * Starts or stops the attached AudioSource each frame so music plays only while both the sound and
 * music settings equal 1. The playing flag makes Play and Stop fire once per change.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour {

    GlobalDataBehaviour globaldata;
    bool playing;

	void Start () {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        playing = false;
	}
	
	void Update () 
    {
        if (globaldata.gamedata.sound == 1 && globaldata.gamedata.music == 1)
        {
            if (!playing)
            {
                audio.Play();
                playing = true;
            }
        }
        else
        {
            if (playing)
            {
                audio.Stop();
                playing = false;
            }
        }
	
	}
}
