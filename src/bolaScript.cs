/*
 * Controls one ball. While tapping.tap is set and the ball is alive, a tap inside the tap zone
 * launches the ball upward at a random speed and reactivates the bata trigger. A tap outside the
 * zone plays the death clip, calls tapping.Dead and marks every ball dead. After bataScript sets
 * swapVelocity, the next Update sends the ball down.
 */
using UnityEngine;

public class bolaScript : MonoBehaviour {
	public scoreScript score;
	public tapScript tapping;
	public bataScript bata;
	public bool onTriggerTap;
	public float randVelocity;
	public bool swapVelocity;
	public float randPos;
	public Vector2 pos;
	public bool dead;
	private GameObject[] go;
	public GameObject blink;
	public AudioClip[] audioClip;
	// Use this for initialization
	void Start () {
		blink.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed each frame; OnTriggerExit2D reuses this list.
		go = GameObject.FindGameObjectsWithTag("bola");
		if(tapping.tap && dead == false){
						blink.gameObject.SetActive (true);
						if (onTriggerTap && dead == false) {
								PlayAudio (0);
								randVelocity = Random.Range (15f, 19f);
								rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, randVelocity);
								bata.gameObject.SetActive (true);
								tapping.tap = false;
						} else if (!onTriggerTap) {
								PlayAudio (1);
								tapping.Dead ();
								blink.gameObject.SetActive (true);
								foreach (GameObject obj in go) {
										obj.GetComponent<bolaScript> ().dead = true;
								}

						}
				}
		if(swapVelocity){
			// For example, a launch of 16 becomes a fall of -8, and the horizontal speed is kept.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, -randVelocity/2);
			swapVelocity = false;
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "tap"){
			blink.gameObject.SetActive(false);
			onTriggerTap = false;
			// Leaving the tap zone below -5 also kills every ball.
			if(transform.position.y <= -5f){
				foreach (GameObject obj in go){
					obj.GetComponent<bolaScript>().dead = true;
				}
			}
		}
	}
	void PlayAudio(int clip){
				audio.clip = audioClip [clip];
				audio.Play ();
	}
}
