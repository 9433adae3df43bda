/*
 * Runs the start and end of a game scene. On Start every ball is frozen as kinematic and every
 * tapScript is disabled. Play begins after two seconds in BallDown, or earlier when a
 * single-finger touch begins: the guide is hidden, the audio starts, tapping is enabled and the
 * balls are released. Each frame, once any ball is dead, this object is moved into view. A click
 * on the retry button reloads the current level, and a click on the back button loads level 0.
 */
using UnityEngine;
using System.Collections;

public class buttonManager : MonoBehaviour {
	public backButtonScript btnRetry;
	public backButtonScript btnBack2;
	public GameObject guide;
	private GameObject[] ball;
	// Use this for initialization
	void Start () {
		ball = GameObject.FindGameObjectsWithTag("bola");
		foreach (GameObject obj in ball){
			obj.rigidbody2D.isKinematic = true;
		}
		GameObject[] tap = GameObject.FindGameObjectsWithTag("tap");
		foreach (GameObject obj in tap){
			obj.GetComponent<tapScript>().enabled = false;
		}
		StartCoroutine (BallDown ());
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1){
			if(Input.GetTouch(0).phase == TouchPhase.Began ) {
				guide.SetActive(false);
				if(!audio.isPlaying){
					audio.Play();
				}
				GameObject[] tap = GameObject.FindGameObjectsWithTag("tap");
				foreach(GameObject obj in tap){
					obj.GetComponent<tapScript>().enabled = true;
				}
				foreach (GameObject obj in ball){
		        		obj.gameObject.rigidbody2D.isKinematic = false;
				}
			}
		}
		// Refreshed after the touch block, so a touch uses the list from the previous frame, or
		// from Start on the first frame.
		ball = GameObject.FindGameObjectsWithTag("bola");

		foreach (GameObject obj in ball){
			if(obj.GetComponent<bolaScript>().dead == true){
				iTween.MoveTo(gameObject, new Vector3(0f,0f,-3f),2);
			}
		}

		if(btnRetry.isClick){
			btnRetry.isClick = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(btnBack2.isClick){
			Application.LoadLevel(0);
		}
	}
	
	//wait 2 sec to play the game
	public IEnumerator BallDown(){
		yield return new WaitForSeconds(2);
		if(!audio.isPlaying){
			audio.Play();
		}
		guide.SetActive(false);
		GameObject[] tap = GameObject.FindGameObjectsWithTag("tap");
		foreach(GameObject obj in tap){
			obj.GetComponent<tapScript>().enabled = true;
		}
		foreach (GameObject obj in ball){
			obj.gameObject.rigidbody2D.isKinematic = false;
		}
	}
}
