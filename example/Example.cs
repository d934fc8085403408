// Plays Unity's part: a method a scene builds and starts it; Main plays a session.
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	/// <summary>
	/// Runs two sessions. The first plays a level with the fill button until the scene named Game
	/// Over is loaded. The second plays level 3 through the trigger and parking. Each session ends
	/// by printing the saved results.
	/// </summary>
	public static void Main () {
		var menu = MainMenu ();
		// A one-second frame with Escape down, so Input.GetKeyDown(KeyCode.Escape) is true only
		// during this frame's Update calls.
		Engine.Frame (1, KeyCode.Escape);
		menu.ButtonNo ();
		menu.ButtonPlay ();
		LevelSelection ().OpenLevel (2);
		var level = Level ();
		level.objective.BtnOk ();
		level.objective.BtnFill ();
		// Only LoadLevel(string) sets loadedLevelName, so this runs frames until a script loads
		// the scene by that name.
		while (Application.loadedLevelName != "Game Over")
			Engine.Frame ();
		Debug.Log (Results ());
		Application.LoadLevel (3);
		level = Level ();
		level.objective.BtnOk ();
		// SendMessage calls OnTriggerEnter on each component of the trigger's object that declares
		// it, passing the truck's Collider added in Level.
		level.trigger.gameObject.SendMessage ("OnTriggerEnter", level.truck.GetComponent<Collider> ());
		level.trigger.btnOn2 ();
		Engine.Frame (9);
		level.truck.gameObject.SendMessage ("OnCollisionStay", new Collision { gameObject = level.parking });
		Debug.Log (Results ());
	}

	public static string Results () {
		return Application.loadedLevelName + ": " + PlayerPrefs.GetString ("GameOver") + ", Earning " + PlayerPrefs.GetInt ("Earning") + ", Time " + PlayerPrefs.GetInt ("Time") + ", unlockedLevels " + PlayerPrefs.GetInt ("unlockedLevels");
	}

	/// <summary>
	/// The GameObject constructor registers the object in the scene, so a later StartScene reaches
	/// its component.
	/// </summary>
	static T Add<T> (string name, string tag = "Untagged") where T : Component, new () {
		return new GameObject (name) { tag = tag }.AddComponent<T> ();
	}

	/// <summary>
	/// Inactive objects are skipped by FindWithTag and get no Update from Engine.Frame.
	/// </summary>
	static GameObject Hidden (string name) {
		var g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	public static MainMenuScript MainMenu () {
		var menu = Add<MainMenuScript> ("Menu");
		menu.exitDia = Hidden ("Exit Dialog");
		menu.hideAll = new [] { new GameObject ("Buttons") };
		Engine.StartScene ();
		return menu;
	}

	public static Exc_LevelSelection LevelSelection () {
		var selection = Add<Exc_LevelSelection> ("Level Selection");
		selection.Levelpage1 = new GameObject ("Page 1");
		selection.Levelpage2 = Hidden ("Page 2");
		selection.loading = Hidden ("Loading");
		selection.newImage = new Sprite ();
		selection.totalLevels = 5;
		// Eight buttons against five levels. All start disabled, so the tests can see which ones
		// the selection enables.
		selection.levels = new Button [8];
		for (int i = 0; i < 8; i++) {
			Button button = selection.levels [i] = Add<Button> ("Level " + i);
			button.enabled = false;
			button.gameObject.AddComponent<Image> ();
		}
		Engine.StartScene ();
		return selection;
	}

	public static (ObjectiveScript objective, Objective2 trigger, SnowScript truck, GameObject parking, GameObject damaged) Level () {
		var objective = Add<ObjectiveScript> ("Objective Panel");
		objective.objective = objective.gameObject;
		objective.steer = Add<HudCameraScript> ("HUD", "Hud Camera");
		objective.steer.steering = new GameObject ("Steering");
		objective.steer.remaningTime = 120;
		objective.particleSys = Hidden ("Particles");
		objective.wheatontruck = Hidden ("Wheat");
		new GameObject ("Panel") { tag = "Obj" };
		Objective2 trigger = Add<Objective2> ("Trigger");
		SnowScript truck = Add<SnowScript> ("Truck", "Vehicle");
		truck.gameObject.AddComponent<Collider> ();
		Engine.StartScene ();
		// Parking and the rock are made after StartScene, so they receive no Awake or Start.
		return (objective, trigger, truck, new GameObject ("parking"), Add<Collider> ("Rock", "damaged").gameObject);
	}
}
