using UnityEngine;

public class pecahScript : MonoBehaviour {
	public int pecahan;
	public bolaScript bola;
	// Use this for initialization
	void Start () {
		// Starts hidden and shows again only through an outside SetActive(true).
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
