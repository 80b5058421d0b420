// Stand-in for the Unity player: its loop of frames (scripts' messages, invokes, coroutines,
// destroys), levels and prefabs, time, input, the log, PlayerPrefs and Application.
// Engine is the entry that the start and the tests drive it through.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static bool running;
		public static bool mouse;
		public static KeyCode key;
		public static List<Transform> roots = new List<Transform> ();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Coroutine> invokes = new List<Coroutine> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(GameObject go, double at)> destroys = new List<(GameObject, double)> ();
		internal static double time;
		internal static bool loading, template;
		static int frame, nextLevel = -1;
		static List<Action> levels;
		static Dictionary<string, Func<GameObject>> prefabs;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// Starts the game anew: everything that is there is destroyed, and level 0 is loaded.
		public static void Play (List<Action> levelBuilders, Dictionary<string, Func<GameObject>> prefabBuilders) {
			foreach (Transform root in roots.ToArray ()) {
				DestroyNow (root.gameObject);
			}
			invokes.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			levels = levelBuilders;
			prefabs = prefabBuilders;
			frame = 0;
			time = 0;
			running = true;
			LoadLevel (0);
			Frame ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * Application.targetFrameRate) && running; i++) {
				Frame ();
			}
		}

		// One frame; events run where the event system would, after Start and before Update.
		public static void Frame (Action events = null) {
			if (nextLevel >= 0) {
				foreach (Transform root in roots.ToArray ()) {
					if (!root.gameObject.kept) {
						DestroyNow (root.gameObject);
					}
				}
				Action level = levels [nextLevel];
				nextLevel = -1;
				Build (() => { level (); return null; }, false);
			}
			frame++;
			time += 1.0 / Application.targetFrameRate;
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.live && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
			if (events != null) {
				events ();
			}
			foreach (MonoBehaviour b in behaviours.ToArray ()) {
				if (b.live && b.started) {
					Send (b, "Update");
				}
			}
			foreach (Coroutine call in invokes.ToArray ()) {
				if (!call.owner) {
					invokes.Remove (call);
				} else if (invokes.Contains (call) && time >= call.at - 1e-4) {
					call.at += call.rate;
					if (call.rate <= 0f) {
						invokes.Remove (call);
					}
					Send (call.owner, call.name);
				}
			}
			foreach (Coroutine routine in coroutines.ToArray ()) {
				if (coroutines.Contains (routine) && frame > routine.frame && time >= routine.at - 1e-4) {
					Step (routine);
				}
			}
			foreach ((GameObject go, double at) destroy in destroys.ToArray ()) {
				if (time >= destroy.at - 1e-4) {
					destroys.Remove (destroy);
					DestroyNow (destroy.go);
				}
			}
			mouse = false;
			key = KeyCode.None;
		}

		internal static void LoadLevel (int index) {
			if (index < 0 || index >= levels.Count) {
				Debug.LogError ("Level " + index + " couldn't be loaded because it is not in the build");
			} else {
				nextLevel = index;
			}
		}

		internal static GameObject Prefab (string name) {
			GameObject go = Build (prefabs [name], true);
			go.prefab = prefabs [name];
			return go;
		}

		// Builds a level or a prefab's copy whole before the first Awake, as Unity loads a scene.
		internal static GameObject Build (Func<GameObject> builder, bool asTemplate) {
			bool wasLoading = loading, wasTemplate = template;
			int first = behaviours.Count;
			loading = true;
			template = asTemplate;
			GameObject go = builder ();
			loading = wasLoading;
			template = wasTemplate;
			foreach (MonoBehaviour b in behaviours.GetRange (first, behaviours.Count - first)) {
				Refresh (b);
			}
			return go;
		}

		// Brings a script in line with its object: Awake once active, then OnEnable or OnDisable.
		internal static void Refresh (MonoBehaviour b) {
			GameObject go = b.gameObject;
			if (loading || !go.inScene) {
				return;
			}
			if (!b.awoken && go.activeInHierarchy && !go.destroyed) {
				b.awoken = true;
				Send (b, "Awake");
			}
			bool live = b.awoken && b.enabled && go.activeInHierarchy && !go.destroyed;
			if (!go.activeInHierarchy || go.destroyed) {
				coroutines.RemoveAll (routine => routine.owner == b);
			}
			if (live != b.live) {
				b.live = live;
				Send (b, live ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Refresh (GameObject go) {
			foreach (Component component in go.components.ToArray ()) {
				if (component is MonoBehaviour) {
					Refresh ((MonoBehaviour)component);
				}
			}
			foreach (Transform child in go.transform) {
				Refresh (child.gameObject);
			}
		}

		static void DestroyNow (GameObject go) {
			MarkDestroyed (go);
			Refresh (go);
			go.transform.parent = null;
			roots.Remove (go.transform);
			behaviours.RemoveAll (b => b.gameObject.destroyed);
		}

		static void MarkDestroyed (GameObject go) {
			go.destroyed = true;
			foreach (Transform child in go.transform) {
				MarkDestroyed (child.gameObject);
			}
		}

		internal static Coroutine StartCoroutine (Coroutine routine) {
			coroutines.Add (routine);
			Step (routine);
			return routine;
		}

		static void Step (Coroutine routine) {
			if (!routine.routine.MoveNext ()) {
				coroutines.Remove (routine);
				return;
			}
			// Any yielded value other than WaitForSeconds, a nested coroutine included, resumes on
			// the next frame here, whereas Unity waits for a yielded Coroutine to finish.
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.frame = frame;
			routine.at = time + (wait != null ? wait.seconds : 0f);
		}

		// Calls a script's method by name, private ones too, as Unity sends its messages.
		internal static object Send (MonoBehaviour b, string methodName) {
			MethodInfo method;
			if (!methods.TryGetValue ((b.GetType (), methodName), out method)) {
				for (Type type = b.GetType (); type != null && method == null; type = type.BaseType) {
					method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods [(b.GetType (), methodName)] = method;
			}
			try {
				return method == null ? null : method.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		public static GameObject Find (Func<GameObject, bool> match) {
			return Active (roots).FirstOrDefault (match);
		}

		static IEnumerable<GameObject> Active (IEnumerable transforms) {
			foreach (Transform t in transforms) {
				if (t.gameObject.activeSelf) {
					yield return t.gameObject;
					foreach (GameObject go in Active (t)) {
						yield return go;
					}
				}
			}
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Input {
		/// <summary>
		/// The button argument is ignored, and Down and Up both return the injected click, so both
		/// are true in the same frame; Unity tells buttons apart and reports press and release in
		/// their own frames.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return Engine.mouse;
		}

		public static bool GetMouseButtonUp (int button) {
			return Engine.mouse;
		}

		public static bool GetKeyDown (KeyCode key) {
			return Engine.key == key;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at one frame of targetFrameRate, whereas in Unity deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / Application.targetFrameRate; } }

		public static float time { get { return (float)Engine.time; } }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 480 by 800 screen; Unity reports the real display size.
		/// </summary>
		public static int width { get { return 480; } }

		public static int height { get { return 800; } }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogWarning (object message) {
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Application {
		// Android's rate unless a script sets it.
		public static int targetFrameRate = 30;

		public static void LoadLevel (int index) {
			Engine.LoadLevel (index);
		}

		public static void Quit () {
			Engine.running = false;
		}
	}

	public static class Resources {
		public static T Load<T> (string path) where T : Component {
			// An unknown path throws KeyNotFoundException from the dictionary here, where Unity's
			// Resources.Load returns null.
			return Engine.Prefab (path).GetComponent<T> ();
		}
	}

	// Kept in a text file in the working folder, a key=value line each.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> prefs {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string [0]) {
						string[] pair = line.Split ('=');
						values [pair [0]] = int.Parse (pair [1]);
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			// Each SetInt writes the file at once, whereas Unity keeps changes in memory until
			// Save or quit.
			prefs [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}

		public static void Save () {
			File.WriteAllLines (path, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}
}
