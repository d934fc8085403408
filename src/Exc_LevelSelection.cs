/*
 * Runs a level-select screen. On start it alternates between two ad paths using a stored flag,
 * reads the stored unlock count capped at totalLevels, and swaps the sprite of the level buttons
 * up to that index and enables them. Button handlers show the loading object before loading a
 * scene, or switch between two pages of buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Exc_LevelSelection : MonoBehaviour {

	public GameObject Levelpage1;
	public GameObject Levelpage2;

	public int totalLevels;
	private int unlockedLevels;
	public GameObject loading;
	public Sprite newImage;

	public Button[] levels;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Level",1);
		Advertisement.Initialize (AdsTest.UnityAdsId, false);
		if (PlayerPrefs.GetInt ("LevelFlagg") == 0) {

			AdsTest._ShowAdmobIntertitial ();
			PlayerPrefs.SetInt ("LevelFlagg",1);

		} else {

			StartCoroutine(ShowUnityAdWhenReady());
			PlayerPrefs.SetInt ("LevelFlagg", 0);
		}

		if (PlayerPrefs.GetInt ("unlockedLevels") <= totalLevels) {
			unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		} else {
			unlockedLevels = totalLevels;
		}
		Debug.Log(unlockedLevels);
		for (int i = 0; i < levels.Length; i++) {
			// Uses <= so one more button than the count opens: a count of 2 enables indices 0, 1
			// and 2.
			if(i <= unlockedLevels){
				levels[i].GetComponent<Image>().sprite = newImage;
				levels [i].enabled = true;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	}

	public void OpenLevel(int level){
		loading.SetActive (true);
		Application.LoadLevel (level);
	}

	public void ButtonBack(){
		loading.SetActive (true);
		// Loads the scene whose build index is one below the current one.
		Application.LoadLevel (Application.loadedLevel - 1);
	}
	public void RightButton(){
		Levelpage2.SetActive (true);
		Levelpage1.SetActive (false);
	}

	public void LeftButton(){
		Levelpage1.SetActive (true);
		Levelpage2.SetActive (false);
	}

	IEnumerator ShowUnityAdWhenReady(){
		// Polls once per frame until an ad is ready.
		while(!Advertisement.isReady())
			yield return null;
		
		Advertisement.Show(); //Shows an Ad if Ready!
	}
}
