/*
 * xUnit tests that build scenes with Example's helpers, drive them with stub frames, button calls
 * and sent messages, and check the console log, PlayerPrefs, active flags and the loaded level.
 * The constructor runs before each test and resets the static engine state, so no test sees
 * another's scene, prefs or time scale. Log text is counted through Count, and saved results are
 * read back through Example.Results.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine's state is static, so the tests run one at a time.
public class JobTests {
	StringWriter log = new StringWriter ();

	public JobTests () {
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		// Clears scene objects and coroutines left by an earlier test.
		Application.LoadLevel (0);
		Time.timeScale = 1;
		Screen.sleepTimeout = 0;
	}

	/// <summary>
	/// Counts occurrences by splitting: a log holding the text twice splits into three pieces,
	/// giving 2.
	/// </summary>
	int Count (string text) => log.ToString ().Split (text).Length - 1;

	[Fact]
	public void MainMenuStartAlternatesAdsAndRatesOnce () {
		PlayerPrefs.SetInt ("RateUs", 1);
		for (int visit = 0; visit < 3; visit++) {
			Application.LoadLevel (0);
			Example.MainMenu ();
		}
		// Checks the order of the start-up ad calls in the first visit's log.
		Assert.Contains ("Ad networks initialised\nUnity Ads initialised: " + AdsTest.UnityAdsId + "\nChartboost interstitial loaded\nLeadbolt", log.ToString ());
		// Over three visits, Leadbolt is expected twice, AdMob once and the rating page once, with
		// RateUs set to 1 before the first visit.
		Assert.Equal ((2, 1, 1), (Count ("Leadbolt"), Count ("AdMob"), Count ("Rating page")));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void MainMenuExitOpensOnceUntilNoAndPlayAndMoreLoad () {
		var menu = Example.MainMenu ();
		Engine.Frame (1, KeyCode.Escape);
		Assert.Equal ((1, true, false), (Count ("Chartboost interstitial shown"), menu.exitDia.activeSelf, menu.hideAll [0].activeSelf));
		menu.ButtonExit ();
		menu.ButtonNo ();
		Assert.Equal ((false, true), (menu.exitDia.activeSelf, menu.hideAll [0].activeSelf));
		menu.ButtonExit ();
		menu.ButtonYes ();
		menu.ButtonMore ();
		menu.ButtonPlay ();
		// Exit with Yes is expected to show another Chartboost ad and quit, and Play to load level
		// 1.
		Assert.Equal ((2, 1, 1, 1), (Count ("Chartboost interstitial shown"), Count ("Application quit"), Count ("More apps page opened"), Application.loadedLevel));
	}

	/// <summary>
	/// With 2 unlocked, buttons 0 to 2 are expected on; with 9, the count is capped at totalLevels
	/// 5, so buttons 0 to 5 are on and the last two stay off. LevelFlagg picks the ad and is
	/// expected to flip.
	/// </summary>
	[Theory]
	[InlineData (2, 2, 0, "AdMob")]
	[InlineData (9, 5, 1, "Unity Ads video")]
	public void LevelSelectionAlternatesAdsAndUnlocksUpToCap (int unlocked, int last, int flag, string ad) {
		PlayerPrefs.SetInt ("unlockedLevels", unlocked);
		PlayerPrefs.SetInt ("LevelFlagg", flag);
		Application.LoadLevel (1);
		var selection = Example.LevelSelection ();
		Engine.Frame ();
		Assert.Equal ((1, 1, 1 - flag), (Count (ad), PlayerPrefs.GetInt ("Level"), PlayerPrefs.GetInt ("LevelFlagg")));
		for (int i = 0; i < selection.levels.Length; i++)
			Assert.Equal ((i <= last, i <= last), (selection.levels [i].enabled, selection.levels [i].GetComponent<Image> ().sprite == selection.newImage));
	}

	[Fact]
	public void LevelSelectionNavigation () {
		Application.LoadLevel (1);
		var selection = Example.LevelSelection ();
		(bool, bool) Pages () => (selection.Levelpage1.activeSelf, selection.Levelpage2.activeSelf);
		selection.RightButton ();
		Assert.Equal ((false, true), Pages ());
		selection.LeftButton ();
		Assert.Equal ((true, false), Pages ());
		selection.ButtonBack ();
		Assert.Equal ((true, 0), (selection.loading.activeSelf, Application.loadedLevel));
		Example.LevelSelection ().OpenLevel (4);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ObjectivePanelPausesUntilOk (bool steerDisable) {
		PlayerPrefs.SetInt ("Objective", 1);
		var objective = Example.Level ().objective;
		// With Objective at 1, building the level is expected to pause time, clear the pref and
		// hide the steering until BtnOk.
		Assert.Equal ((0f, 0, false), (Time.timeScale, PlayerPrefs.GetInt ("Objective"), objective.steer.steering.activeSelf));
		objective.steerDisable = steerDisable;
		objective.BtnOk ();
		Assert.Equal ((1f, 1, !steerDisable, false), (Time.timeScale, PlayerPrefs.GetInt ("Objective"), objective.steer.steering.activeSelf, objective.objective.activeSelf));
	}

	[Theory]
	[InlineData (0, 2)]
	[InlineData (5, 5)]
	public void FillWaitsForScaledTimeThenSavesHudCountdown (int unlocked, int expected) {
		PlayerPrefs.SetInt ("unlockedLevels", unlocked);
		Application.LoadLevel (4);
		var objective = Example.Level ().objective;
		objective.BtnFill ();
		// Nine seconds show the particles. After BtnOk, the wheat appears within three more
		// seconds, but Game Over loads only on the fourth. unlockedLevels 0 is expected to become
		// 2, while 5 stays 5.
		Engine.Frame (9);
		Assert.Equal ((true, false), (objective.particleSys.activeSelf, objective.wheatontruck.activeSelf));
		objective.BtnOk ();
		Engine.Frame (3);
		Assert.Equal ((true, null), (objective.wheatontruck.activeSelf, Application.loadedLevelName));
		Engine.Frame (1);
		Assert.Equal ("Game Over: LevelComplete, Earning 200, Time 117, unlockedLevels " + expected, Example.Results ());
	}

	[Fact]
	public void ObjectiveTriggerFiresOnceForVehicle () {
		var level = Example.Level ();
		void Enter (GameObject other) => level.trigger.gameObject.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
		level.objective.BtnOk ();
		// The rock's collider belongs to an object tagged damaged, not Vehicle, so the Obj panel
		// is expected to stay inactive.
		Enter (level.damaged);
		Assert.Null (GameObject.FindWithTag ("Obj"));
		Enter (level.truck.gameObject);
		Assert.Equal ((0f, true), (Time.timeScale, GameObject.FindWithTag ("Obj") != null));
		level.trigger.btnOn2 ();
		// A second entry after btnOn2 is expected not to reopen the panel.
		Enter (level.truck.gameObject);
		Assert.Equal ((1f, false), (Time.timeScale, GameObject.FindWithTag ("Obj") != null));
	}

	[Theory]
	[InlineData (0, false, "LevelComplete, Earning 200, Time 118, unlockedLevels 2")]
	[InlineData (5, false, "LevelComplete, Earning 200, Time 118, unlockedLevels 5")]
	[InlineData (0, true, "Crash, Earning 0, Time 0, unlockedLevels 0")]
	public void ParkingCompletesLevelAndCrashEndsIt (int unlocked, bool crash, string results) {
		PlayerPrefs.SetInt ("unlockedLevels", unlocked);
		Application.LoadLevel (4);
		var level = Example.Level ();
		level.objective.BtnOk ();
		// Two seconds at time scale 1 take the HUD countdown from 120 to 118, the Time expected on
		// completion.
		Engine.Frame (2);
		level.truck.gameObject.SendMessage ("OnCollisionStay", new Collision { gameObject = crash ? level.damaged : level.parking });
		Assert.Equal ("Game Over: " + results, Example.Results ());
	}
}
