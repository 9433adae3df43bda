using UnityEngine;

public class playButtonScript : MonoBehaviour {
	public bool isClick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		transform.localScale += new Vector3(0.5f,0.5f,0);
	}
	void OnMouseUp(){
		transform.localScale -= new Vector3(0.5f,0.5f,0);
		// isClick latches true, and this script never clears it.
		isClick = true;
	}
}
