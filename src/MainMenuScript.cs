/*
 * Runs the main menu. On start it sets up ads, alternates between two interstitial ads from a
 * saved flag, keeps the screen awake and may show a rating prompt. Escape or the exit button opens
 * the exit dialog and hides every object in hideAll. No reverses this, Yes quits, and Play loads
 * scene index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {

    public GameObject[] hideAll;
    public GameObject exitDia;
    /// <summary>
    /// True while the exit dialog is open, so a repeated Escape does not show another ad or redo
    /// the hiding.
    /// </summary>
    bool isExitCalled;

	// Use this for initialization
	void Awake () {

        AdsTest.InitializAds();

	}

    private void Start()
    {
        Advertisement.Initialize(AdsTest.UnityAdsId, false);
        AdsTest._LoadChartboostGameOver();

        // A missing key reads as 0. The flag flips each start, so the two ad calls take turns
        // across visits.
        if (PlayerPrefs.GetInt("LevelFlag") == 0)
        {
            AdsTest._ShowLeadboltIntertestial();
            PlayerPrefs.SetInt("LevelFlag", 1);
        }
        else
        {
            AdsTest._ShowAdmobIntertitial();
            PlayerPrefs.SetInt("LevelFlag", 0);
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isExitCalled = false;

        // A stored 1 shows the prompt once, and the key is then cleared to 0.
        if (PlayerPrefs.GetInt("RateUs") == 1)
        {
            AdsTest.RateUs();
            PlayerPrefs.SetInt("RateUs", 0);
        }
    }

    void Update () {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonExit();
        }
	}
    public void ButtonPlay()
    {
        Application.LoadLevel(1);
    }

    public void ButtonMore()
    {
        AdsTest.MoreApps();
    }

    public void ButtonYes()
    {
        Application.Quit();
    }

    public void ButtonNo()
    {
        isExitCalled = false;
        exitDia.SetActive(false);
        foreach (GameObject myGO in hideAll)
        {
            myGO.SetActive(true);
        }
    }

    public void ButtonExit()
    {
        if(!isExitCalled)
        {
            AdsTest._ShowChartboostIntertitial();
            isExitCalled = true;
            exitDia.SetActive(true);
            foreach (GameObject myGO in hideAll)
            {
                myGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Checks once per frame until an ad is ready, then shows it.
    /// </summary>
    private IEnumerator ShowUnityAdWhenReady()
    {
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }
}
