// Stand-in for Unity's UI (uGUI): images, texts, buttons, toggles, the grid and the scroll view,
// with their events. They hold state for the scripts; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {

	public class UnityEvent {
		List<Action> calls = new List<Action> ();

		public void AddListener (Action call) {
			calls.Add (call);
		}

		public void Invoke () {
			foreach (Action call in calls.ToArray ()) {
				call ();
			}
		}
	}

	public class UnityEvent<T0> {
		List<Action<T0>> calls = new List<Action<T0>> ();

		public void AddListener (Action<T0> call) {
			calls.Add (call);
		}

		public void Invoke (T0 arg0) {
			foreach (Action<T0> call in calls.ToArray ()) {
				call (arg0);
			}
		}
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour {
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic {
		public Sprite sprite;

		public void SetNativeSize () {
			if (sprite != null) {
				rectTransform.sizeDelta = new Vector2 (sprite.rect.width, sprite.rect.height);
			}
		}
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Button : MonoBehaviour {
		public UnityEvent onClick = new UnityEvent ();
	}

	public class Toggle : MonoBehaviour {
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();
		bool state;

		public bool isOn {
			get { return state; }
			set {
				if (state != value) {
					state = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}

	public class GridLayoutGroup : MonoBehaviour {
		public Vector2 cellSize;
		public Vector2 spacing;
	}

	public class ScrollRect : MonoBehaviour {
		/// <summary>
		/// This is a plain field that moves no content, unlike Unity's ScrollRect, where setting it
		/// scrolls the content to that point.
		/// </summary>
		public float horizontalNormalizedPosition;
		public Vector2 velocity;
	}
}
