/*
 * Menu start button that grows while pressed. On release it shrinks back, sets isClick, and hides
 * both itself and the exit button.
 */
using UnityEngine;

public class startScript : MonoBehaviour {
	public bool isClick;
	public exitScript exitBtn; 
	void OnMouseDown(){
		transform.localScale += new Vector3(0.5f,0.5f,0);
	}
	void OnMouseUp(){
		transform.localScale -= new Vector3(0.5f,0.5f,0);
		isClick = true;
		gameObject.SetActive(false);
		exitBtn.gameObject.SetActive(false);
	}
	void Start () {
		
	}
	

}
