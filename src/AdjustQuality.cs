/*
 * Removes or stills scenery objects once at start, according to the stored quality level.
 */
using UnityEngine;

public class AdjustQuality : MonoBehaviour {

    GlobalDataBehaviour globaldata;

	void Start () {
        globaldata = GameObject.Find("GlobalData").GetComponent<GlobalDataBehaviour>();
        adjustquality(globaldata.gamedata.quality);
	}
	
	void Update () {
	
	}

    /// <summary>
    /// The checks are cumulative. 2 removes only NubesFijas and returns, and 1 removes HumoVolcan
    /// and Nubes. 0 or below also removes the sea bubbles and two waves and stops the ola01 and
    /// sol02 animations. Values above 2 match no branch and change nothing.
    /// </summary>
    void adjustquality(int quality)
    {
        if (quality == 2)
        {
            //alta
            Object.DestroyObject(GameObject.Find("NubesFijas"));
            return;
        }
        if (quality < 2)
        {
            //media
            Object.DestroyObject(GameObject.Find("HumoVolcan"));
            Object.DestroyObject(GameObject.Find("Nubes"));
        }
        if (quality < 1)
        {
            //baja
            Object.DestroyObject(GameObject.Find("BurbujasMar"));
            GameObject.Find("ola01").GetComponent<Animator>().SetBool("onmove", false);
            Object.DestroyObject(GameObject.Find("ola02"));
            Object.DestroyObject(GameObject.Find("ola03"));
            GameObject.Find("sol02").GetComponent<Animator>().SetBool("onmove", false);
        }
    }
}
