using UnityEngine;

public class screenScript : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		// Fixes the camera aspect at 800:1320, about 0.606, whatever the device screen.
		camera.aspect = 800.0f/1320.0f;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
