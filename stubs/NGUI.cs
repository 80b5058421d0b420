// Stand-in for NGUI, the UI kit the game's tweens and sound toggle come from: tweens that move a
// value from `from` to `to` over their duration after their delay while enabled, the toggle,
// and the list of callbacks they run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventDelegate {
	public delegate void Callback ();

	public bool oneShot;
	Callback callback;

	public static EventDelegate Set (List<EventDelegate> list, Callback callback) {
		EventDelegate del = new EventDelegate { callback = callback };
		list.Clear ();
		list.Add (del);
		return del;
	}

	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate del in list.ToArray ()) {
			if (del.oneShot) {
				list.Remove (del);
			}
			del.callback ();
		}
	}
}

public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseOut }

	public enum Style { Once, PingPong }

	public float delay;
	public float duration = 1f;
	public Method method;
	public Style style;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float factor, startTime;
	bool begun, forward = true;

	void Update () {
		if (!begun) {
			begun = true;
			startTime = Time.time + delay;
		}
		if (Time.time < startTime) {
			return;
		}
		factor += (forward ? 1f : -1f) * Time.deltaTime / duration;
		if (style == Style.PingPong && (factor > 1f || factor < 0f)) {
			factor = factor > 1f ? 2f - factor : -factor;
			forward = !forward;
		}
		bool finished = style == Style.Once && (forward ? factor >= 1f : factor <= 0f);
		factor = Math.Clamp (factor, 0f, 1f);
		Sample ();
		if (finished) {
			enabled = false;
			EventDelegate.Execute (onFinished);
		}
	}

	void Sample () {
		OnUpdate (method == Method.EaseOut ? (float)Math.Sin (factor * Math.PI / 2) : factor);
	}

	protected abstract void OnUpdate (float value);

	public void PlayForward () {
		forward = true;
		enabled = true;
	}

	public void PlayReverse () {
		forward = false;
		enabled = true;
	}

	public void ResetAndPlayForward () {
		begun = false;
		factor = 0f;
		Sample ();
		PlayForward ();
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float value) {
		transform.localPosition = Vector3.LerpUnclamped (from, to, value);
	}
}

public class TweenScale : UITweener {
	/// <summary>
	/// from starts at zero in this stub, where NGUI's TweenScale starts both from and to at one. A
	/// Scale tween played without setting from therefore grows the object from nothing.
	/// </summary>
	public Vector3 from, to = Vector3.one;

	protected override void OnUpdate (float value) {
		transform.localScale = Vector3.LerpUnclamped (from, to, value);
	}
}

public class TweenRotation : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate (float value) {
		transform.localEulerAngles = Vector3.LerpUnclamped (from, to, value);
	}
}

// Fades the alpha of the object's Image or Text.
public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;

	public float value {
		get { return GetComponent<Graphic> ().color.a; }
		set {
			Graphic graphic = GetComponent<Graphic> ();
			Color color = graphic.color;
			color.a = value;
			graphic.color = color;
		}
	}

	protected override void OnUpdate (float factor) {
		value = from + (to - from) * factor;
	}

	public static TweenAlpha Begin (GameObject go, float duration, float alpha) {
		TweenAlpha tween = go.GetComponent<TweenAlpha> () ?? go.AddComponent<TweenAlpha> ();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.style = Style.Once;
		tween.ResetAndPlayForward ();
		return tween;
	}
}

public class UIToggle : MonoBehaviour {
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate> ();
	bool state;

	// A tap (the start's click) flips it; a change runs onChange with current set to this toggle.
	public bool value {
		get { return state; }
		set {
			if (state != value) {
				state = value;
				UIToggle previous = current;
				current = this;
				EventDelegate.Execute (onChange);
				current = previous;
			}
		}
	}
}
