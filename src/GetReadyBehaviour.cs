using UnityEngine;

public class GetReadyBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Exact float match; the object is destroyed only if it lands on exactly x = -39.
		if (transform.position.x==-39) {
			Destroy(gameObject);
		}
	}
}
