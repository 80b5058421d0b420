/*
 * Drives the game from text: after the levels load, each line read from standard input becomes one
 * or more engine frames, or a printout of the screen, until input ends or the game quits. Run
 * splits a line into words, looks up the named object among active objects, reads the last word as
 * seconds, and then picks a command. Click and Show are its helpers for pressing a control and for
 * printing the hierarchy. Clicks and keys reach scripts through Engine's mouse and key flags,
 * which Frame clears at its end, so each one is seen by a single frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The start: Unity's part. It loads the game and reads a command a line from standard input:
// click NAME, tap, drag NAME SECONDS, key Escape, wait SECONDS, show.
public static class Program {

	static void Main () {
		Levels.Load ();
		string line;
		while (Engine.running && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	public static void Run (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		// Only active objects are searched, and the first match wins when names repeat; a missing
		// or inactive name leaves target null, which leads to the error branch.
		GameObject target = words.Length > 1 ? Engine.Find (go => go.name == words [1]) : null;
		float seconds = 0f;
		// The last word is parsed with the invariant culture, so "2.5" is two and a half seconds
		// on any machine; for "drag Dirt 1" seconds is 1, and a word that is not a number leaves
		// timed false.
		bool timed = words.Length > 1 && float.TryParse (words [words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		if (command == "click" && target != null) {
			Engine.mouse = true;
			// The click runs as Frame's events, after Start and before Update, while mouse is also
			// set for scripts that poll it.
			Engine.Frame (() => Click (target));
		} else if (command == "tap" && words.Length == 1) {
			Engine.mouse = true;
			Engine.Frame ();
		} else if (command == "drag" && target != null && words.Length == 3 && timed) {
			Engine.Frame (() => target.SendMessage ("BeginDrag"));
			// At 30 frames a second, "drag Dirt 2.5" gives Math.Round(75) = 75 OnDrag frames
			// between the BeginDrag frame and the EndDrag frame, 77 frames in all.
			for (int i = 0; i < Math.Round (seconds * Application.targetFrameRate); i++) {
				Engine.Frame (() => target.SendMessage ("OnDrag"));
			}
			Engine.Frame (() => target.SendMessage ("EndDrag"));
		} else if (command == "key" && line.Trim () == "key Escape") {
			Engine.key = KeyCode.Escape;
			Engine.Frame ();
		} else if (command == "wait" && words.Length == 2 && timed) {
			Engine.Run (seconds);
		} else if (command == "show" && words.Length == 1) {
			foreach (Transform root in Engine.roots) {
				Show (root, "");
			}
		} else if ((command == "click" || command == "drag") && words.Length > 1) {
			Console.WriteLine ("Error: no active object named " + words [1]);
		} else if (command != "") {
			Console.WriteLine ("Error: unknown command: " + line.Trim ());
		}
	}

	/// <summary>
	/// Applies every kind the object holds: a Button's listeners run, and a Toggle or UIToggle
	/// flips its state.
	/// </summary>
	static void Click (GameObject target) {
		Button button = target.GetComponent<Button> ();
		Toggle toggle = target.GetComponent<Toggle> ();
		UIToggle uiToggle = target.GetComponent<UIToggle> ();
		if (button != null) {
			button.onClick.Invoke ();
		}
		if (toggle != null) {
			toggle.isOn = !toggle.isOn;
		}
		if (uiToggle != null) {
			uiToggle.value = !uiToggle.value;
		}
	}

	// The screen: each active object under its parent, the last sibling drawn on top.
	static void Show (Transform t, string indent) {
		GameObject go = t.gameObject;
		// An inactive object hides its whole subtree, because its children are never visited.
		if (!go.activeSelf) {
			return;
		}
		string line = indent + go.name;
		Text text = go.GetComponent<Text> ();
		Image image = go.GetComponent<Image> ();
		Graphic graphic = go.GetComponent<Graphic> ();
		Toggle toggle = go.GetComponent<Toggle> ();
		UIToggle uiToggle = go.GetComponent<UIToggle> ();
		if (text != null) {
			line += " \"" + text.text + "\"";
		}
		if (image != null && image.sprite != null) {
			line += " [" + image.sprite.name + "]";
		}
		// Alpha is printed only when it is below 1, with two decimals; for example, a = 0.5 adds "
		// alpha 0.50".
		if (graphic != null && graphic.color.a < 1f) {
			line += " alpha " + graphic.color.a.ToString ("0.00", CultureInfo.InvariantCulture);
		}
		if (toggle != null || uiToggle != null) {
			line += (toggle != null ? toggle.isOn : uiToggle.value) ? " on" : " off";
		}
		// Position is rounded and printed only if an axis rounds to nonzero: (0.4, -0.3) prints
		// nothing, while (0, -200) adds " at (0, -200)".
		if (Math.Round (t.localPosition.x) != 0 || Math.Round (t.localPosition.y) != 0) {
			line += " at (" + Math.Round (t.localPosition.x) + ", " + Math.Round (t.localPosition.y) + ")";
		}
		Console.WriteLine (line);
		foreach (Transform child in t) {
			Show (child, indent + "  ");
		}
	}
}
