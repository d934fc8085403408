/*
 * Pauses play behind an objective panel until BtnOk resumes it. BtnFill then shows the particle
 * effect, wheat on the truck after three seconds, and ends the level after four. Gameover saves
 * progress, earnings and remaining time to PlayerPrefs before loading "Game Over".
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {
	public GameObject objective;
	public HudCameraScript steer;
	public GameObject particleSys;
	public GameObject wheatontruck;
	public bool steerDisable;
	// Use this for initialization
	void Start () 
	{
		// Invoke delays run on scaled time, so BtnFill's timers only run after BtnOk sets
		// timeScale back to 1.
		Time.timeScale = 0;
		PlayerPrefs.SetInt("Objective",0);
		steer.steering.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void BtnOk()
	{
		Time.timeScale = 1;
		objective.SetActive(false);
		PlayerPrefs.SetInt("Objective",1);
		if(steerDisable == false)
		{
		steer.steering.SetActive(true);
		}
	}
	public void BtnFill()
	{
		particleSys.SetActive(true);
		Invoke("WheatActive",3.0f);
		Invoke("Gameover",4.0f);
	}
	public void WheatActive()
	{
		wheatontruck.SetActive(true);
	}
	public void Gameover()
	{
		// With scene index 5, unlockedLevels is raised to 3 only if lower, so it never goes down.
		if(PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel -2)
		{
		PlayerPrefs.SetInt("unlockedLevels",Application.loadedLevel-2);
		}

		PlayerPrefs.SetInt("Earning",200);
		PlayerPrefs.SetInt("Time",(int)GameObject.FindWithTag("Hud Camera").GetComponent<HudCameraScript>().remaningTime);
		PlayerPrefs.SetString("GameOver","LevelComplete");
		Application.LoadLevel("Game Over");
	}
}
