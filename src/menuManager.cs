using UnityEngine;

/// <summary>
/// Start shows the difficulty buttons and back; a difficulty button loads its level, and back
/// shows start and exit again. Each latch read here is cleared, so the menu works again after back.
/// </summary>
public class menuManager : MonoBehaviour {
	public startScript btnStart;
	public exitScript btnExit;
	// easy, normal and hard, in the order of level.
	public playButtonScript[] btnLevel;
	public backButtonScript btnBack;
	private string[] level = { "easy", "normal", "hard" };
	// Use this for initialization
	void Start () {
		showLevels(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(btnStart.isClick){
			btnStart.isClick = false;
			showLevels(true);
		}
		else if(btnBack.isClick){
			btnBack.isClick = false;
			showLevels(false);
		}
		for(int i = 0; i < btnLevel.Length; i++){
			if(btnLevel[i].isClick){
				btnLevel[i].isClick = false;
				Application.LoadLevel(level[i]);
			}
		}
	}
	void showLevels(bool show){
		foreach(playButtonScript btn in btnLevel){
			btn.gameObject.SetActive(show);
		}
		btnBack.gameObject.SetActive(show);
		btnStart.gameObject.SetActive(!show);
		btnExit.gameObject.SetActive(!show);
	}
}
