using UnityEngine;
using System.Collections;

public class ExplosionBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (!PauseButtonBehaviour.gamepaused)
        {
            // A new coroutine starts on every unpaused frame; the first to finish destroys the
            // explosion 1.5 seconds after it began.
            StartCoroutine(DestruirExplison());
        }
	}

    IEnumerator DestruirExplison()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);        
    }
}
