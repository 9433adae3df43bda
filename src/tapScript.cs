using UnityEngine;

/// <summary>
/// The tap zone: a single touch that begins while this script is enabled is a tap, and a ball
/// inside the zone's trigger can be bounced.
/// </summary>
public class tapScript : MonoBehaviour {
	public bool tap;
	private bool dead;
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && !dead){
			tap = true;
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "bola"){
			// bolaScript clears it when the ball leaves the zone.
			other.GetComponent<bolaScript>().onTriggerTap = true;
		}
	}
	/// <summary>
	/// After a miss the zone takes no more taps.
	/// </summary>
	public void Dead(){
		dead = true;
	}
}
