/*
 * Keeps the run's score in a static counter that bataScript raises through AddPoint, and saves a
 * new best under a per-level PlayerPrefs key for the easy, normal and hard scenes. Start resets
 * the score and loads that level's stored best into highScore, so highScore keeps the best from
 * before this run. Each frame the score is copied into scoreCheck and the GUI text. Once any ball
 * is dead, the text is moved, its font size is doubled once, and collectNews is shown if this run
 * reached the next milestone above the old best.
 */
using UnityEngine;
using System.Collections.Generic;

public class scoreScript : MonoBehaviour {
	private GameObject[] bola;
	private static int score=0;
	private static int highScore;
	public int scoreCheck;
	public GameObject collectNews;
	private bool down;
	private static Dictionary<string, int> en;

	/// <summary>
	/// highScore is not raised here, so every point past the old best writes the key again: with a
	/// best of 12, scores 13, 14 and so on are each saved.
	/// </summary>
	public static void AddPoint(){
		score++;
		if(score > highScore) {
			if(Application.loadedLevelName == "easy")
				PlayerPrefs.SetInt ("highScoreEasy", score);
			else if (Application.loadedLevelName == "normal")
				PlayerPrefs.SetInt ("highScoreNormal", score);
			else if (Application.loadedLevelName == "hard")
				PlayerPrefs.SetInt ("highScoreHard", score);
		}
	}
	void Start(){
		collectNews.SetActive(false);
		down = true;
		// score is static and outlives level reloads, so it has to be reset here.
		score=0;
		
		if(Application.loadedLevelName == "easy")
			highScore = PlayerPrefs.GetInt("highScoreEasy");
		else if(Application.loadedLevelName == "normal")
			highScore = PlayerPrefs.GetInt("highScoreNormal");
		else if(Application.loadedLevelName == "hard")
			highScore = PlayerPrefs.GetInt("highScoreHard");
	}
	void Update(){
		// bataScript reads scoreCheck to pick its height range.
		scoreCheck = score;
		guiText.text = "" + score;
		bola = GameObject.FindGameObjectsWithTag("bola");
		foreach(GameObject obj in bola){
			if(obj.GetComponent<bolaScript>().dead){
				iTween.MoveTo(gameObject, new Vector3(0.5f,0.645f,6),2.5f);
				if(down){
					UpScale ();
					down = false;
				}
				// Only the first milestone above the old best is checked. On easy with a best of
				// 30 the test is score >= 50, so a run of 40 shows nothing.
				switch(Application.loadedLevelName){
				case "easy":
				if(highScore<10){
					if(score>=10){collectNews.SetActive(true);}
				}else if(highScore<25){
					if(score>=25){collectNews.SetActive(true);}
				}else if(highScore<50){
					if(score>=50){collectNews.SetActive(true);}
				}else if(highScore<75){
					if(score>=75){collectNews.SetActive(true);}
				}else if(highScore<100){
					if(score>=100){collectNews.SetActive(true);}
				}else if(highScore<125){
					if(score>=125){collectNews.SetActive(true);}
				}else if(highScore<150){
					if(score>=150){collectNews.SetActive(true);}
				}
				break;
				case "normal":
					if(highScore<25){
						if(score>=25){collectNews.SetActive(true);}
						}else if(highScore<50){
							if(score>=50){collectNews.SetActive(true);}
						}else if(highScore<100){
							if(score>=100){collectNews.SetActive(true);}
						}else if(highScore<150){
							if(score>=150){collectNews.SetActive(true);}
						}else if(highScore<200){
							if(score>=200){collectNews.SetActive(true);}
						}else if(highScore<250){
							if(score>=250){collectNews.SetActive(true);}
						}else if(highScore<300){
							if(score>=300){collectNews.SetActive(true);}
						}
					break;
				case "hard":
					if(highScore<50){
						if(score>=50){collectNews.SetActive(true);}
					}else if(highScore<100){
						if(score>=100){collectNews.SetActive(true);}
					}else if(highScore<150){
						if(score>=150){collectNews.SetActive(true);}
					}else if(highScore<200){
						if(score>=200){collectNews.SetActive(true);}
					}else if(highScore<250){
						if(score>=250){collectNews.SetActive(true);}
					}else if(highScore<350){
						if(score>=350){collectNews.SetActive(true);}
					}else if(highScore<500){
						if(score>=500){collectNews.SetActive(true);}
					}
					break;
				}
			}
		}
	}
	void UpScale(){
		guiText.fontSize *= 2;
	}
}
