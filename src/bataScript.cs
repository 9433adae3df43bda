/*
 * A hidden trigger that the ball reaches after a successful tap. On contact it adds a point if the
 * ball is alive, tells the ball to reverse, and hides itself again at a new random height.
 */
using UnityEngine;

public class bataScript : MonoBehaviour {
	public scoreScript score;
	public bolaScript bola;
	public float randPos;
	public Vector2 pos;
	
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "bola"){
			scoreCheck();
			pos = transform.position;
			// randPos is divided by 10, so at a score of 45 the range 30 to 85 gives a y between
			// 3.0 and 8.5.
			pos.y = randPos/10;
			transform.position = pos;
			bola.swapVelocity = true;
			gameObject.SetActive(false);
			if(bola.dead == false)
				scoreScript.AddPoint();
		}
	}
	void scoreCheck(){
		if(score.scoreCheck<30){
			randPos = Random.Range(50f,85f);
		}
		else if(score.scoreCheck<=60){
			randPos = Random.Range(30f,85f);
		}
		else if(score.scoreCheck<=90){
			randPos = Random.Range(15f,85f);
		}
		else if(score.scoreCheck<=200){
			randPos = Random.Range(0f,85f);
		}
		else if(score.scoreCheck<=350){
			randPos = Random.Range(-5f,85f);
		}
		else{
			randPos = Random.Range(-7f,85f);
		}
	}
}
