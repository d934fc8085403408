/*
 * Ends a level on contact. Touching an object named "parking" saves progress, earnings and
 * remaining time and loads "Game Over" as complete. Touching one tagged "damaged" loads it as a
 * crash with zero earnings.
 */
using UnityEngine;

public class SnowScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionStay(Collision other){
		if (other.gameObject.name == "parking") {
			// The unlock value is the scene index minus 2 and only ever rises: scene 5 stores 3.
			if (PlayerPrefs.GetInt ("unlockedLevels") < Application.loadedLevel - 2) {
				PlayerPrefs.SetInt ("unlockedLevels", Application.loadedLevel - 2);
			}
			PlayerPrefs.SetInt ("Earning",200);
			PlayerPrefs.SetInt ("Time", (int)GameObject.FindWithTag ("Hud Camera").GetComponent<HudCameraScript> ().remaningTime);
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			Application.LoadLevel ("Game Over");
		}
		if (other.gameObject.tag == "damaged") {
			PlayerPrefs.SetInt ("Earning",0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
			Application.LoadLevel ("Game Over");
		}
	}

}
