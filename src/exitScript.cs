/*
 * Enlarges the button while pressed and quits the application on release.
 */
using UnityEngine;

public class exitScript : MonoBehaviour {

	void OnMouseDown(){
		transform.localScale += new Vector3(0.5f,0.5f,0);
	}
	void OnMouseUp(){
		transform.localScale -= new Vector3(0.5f,0.5f,0);
		Application.Quit();
	}
}
