// Stand-in for the Unity engine, not rebuilt: the members that the scripts call, and the host (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		internal static List<GameObject> scene = new ();
		List<Component> components = new ();
		public string name, tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Unlike Unity, this stub also reaches inactive objects and stays silent when no component
		/// has the method, where Unity logs an error.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (Component component in components.ToArray ()) {
				var found = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				found?.Invoke (component, found.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}

		public static GameObject FindWithTag (string tag) => scene.FirstOrDefault (g => g.activeSelf && g.tag == tag);
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		public void StartCoroutine (IEnumerator routine) => Engine.routines.Add (routine);

		/// <summary>
		/// Unity invokes the method on this behaviour only; this stub sends it to every component
		/// of the object.
		/// </summary>
		public void Invoke (string method, float time) => StartCoroutine (Delay (method, Time.time + time));

		IEnumerator Delay (string method, float at) {
			while (Time.time < at)
				yield return null;
			gameObject.SendMessage (method);
		}
	}

	public class Collider : Component {}
	public class Collision { public GameObject gameObject; }
	public class Sprite {}
	public enum KeyCode { None, Escape }

	public static class Engine {
		internal static List<IEnumerator> routines = new ();
		internal static KeyCode keyDown;

		public static void StartScene () {
			foreach (string message in new [] { "Awake", "Start" })
				foreach (GameObject g in GameObject.scene.ToArray ())
					g.SendMessage (message);
		}

		// Scaled time moves, coroutines and Invokes step, active objects Update.
		public static void Frame (float step = 1 / 64f, KeyCode key = 0) {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			keyDown = key;
			foreach (IEnumerator routine in routines.ToArray ())
				if (routines.Contains (routine) && !routine.MoveNext ())
					routines.Remove (routine);
			foreach (GameObject g in GameObject.scene.Where (g => g.activeSelf).ToArray ())
				g.SendMessage ("Update");
			keyDown = 0;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new ();
		public static int GetInt (string key) => prefs.GetValueOrDefault (key) as int? ?? 0;
		public static string GetString (string key) => prefs.GetValueOrDefault (key) as string ?? "";
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static void SetString (string key, string value) => prefs [key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel (int index) => Load (index, null);
		public static void LoadLevel (string name) => Load (-1, name);
		public static void Quit () => Debug.Log ("Application quit");

		/// <summary>
		/// Unity sets both the index and the scene name; this stub keeps only the argument given,
		/// leaving the name null or the index -1.
		/// </summary>
		static void Load (int index, string name) {
			loadedLevel = index;
			loadedLevelName = name;
			GameObject.scene.Clear ();
			Engine.routines.Clear ();
			Debug.Log ("Scene loaded: " + (name ?? "level " + index));
		}
	}

	public static class Time { public static float timeScale = 1, deltaTime, time; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Input { public static bool GetKeyDown (KeyCode key) => key == Engine.keyDown; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {}
	public class Image : MonoBehaviour { public Sprite sprite; }
}

// Stand-in for the Unity Ads service: it logs what it would show.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;
		public static bool isReady () => initialized;
		public static void Show () => Debug.Log ("Unity Ads video shown");

		public static void Initialize (string gameId, bool testMode) {
			initialized = true;
			Debug.Log ("Unity Ads initialised: " + gameId);
		}
	}
}
