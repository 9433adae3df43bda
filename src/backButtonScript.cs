using UnityEngine;

public class backButtonScript : MonoBehaviour {
	public bool isClick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Grows the button by 0.5 on press, and OnMouseUp subtracts the same amount.
	/// </summary>
	void OnMouseDown(){
		transform.localScale += new Vector3(0.5f,0.5f,0);
	}
	void OnMouseUp(){
		transform.localScale -= new Vector3(0.5f,0.5f,0);
		// Stays true until a reader clears it, since this script never resets it.
		isClick = true;
	}
}
