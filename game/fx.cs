using UnityEngine;

public class fx : MonoBehaviour {

	// Use this for initialization
	void Start () {
				// Gated by isMusic, like the click effects, not by isSound.
				if ( AppController.isMusic) {
            		audio.Play();
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
