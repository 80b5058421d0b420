// Stand-in for the Unity engine's objects: game objects, their components and transforms,
// and the scripts (MonoBehaviour) with their invokes and coroutines. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool (Object obj) {
			return obj != null && obj.alive;
		}

		public static void Destroy (Object obj, float t = 0f) {
			// Only a GameObject can be passed here: a component fails the cast and throws, whereas
			// Unity's Destroy removes just that component.
			Engine.destroys.Add (((GameObject)obj, Engine.time + t));
		}

		public static T Instantiate<T> (T original) where T : Component {
			// Builds a fresh object from the prefab's factory, so changes made to the original are
			// not carried over, unlike Unity, which clones the original as it is.
			return Engine.Build (original.gameObject.prefab, false).GetComponent<T> ();
		}

		/// <summary>
		/// Takes only a component here; a GameObject fails the cast, whereas Unity accepts either.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((Component)target).gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag;
		internal List<Component> components = new List<Component> ();
		internal bool inScene = !Engine.template;
		internal bool kept;
		internal Func<GameObject> prefab;

		public GameObject (string name) {
			this.name = name;
			// Every object gets a RectTransform in this stub, whereas Unity's GameObject
			// constructor gives a plain Transform.
			transform = (Transform)AddComponent (typeof (RectTransform));
			if (inScene) {
				Engine.roots.Add (transform);
			}
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				Engine.Refresh (this);
			}
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (required.type) == null) {
					AddComponent (required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (inScene && component is MonoBehaviour) {
				Engine.behaviours.Add ((MonoBehaviour)component);
				Engine.Refresh ((MonoBehaviour)component);
			}
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour) {
					Engine.Send ((MonoBehaviour)component, methodName);
				}
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Find (go => go.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (this is MonoBehaviour) {
					Engine.Refresh ((MonoBehaviour)this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Coroutine { owner = this, name = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (call => call.owner == this && call.name == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (new Coroutine { owner = this, routine = routine });
		}

		public Coroutine StartCoroutine (string methodName) {
			return Engine.StartCoroutine (new Coroutine { owner = this, name = methodName, routine = (IEnumerator)Engine.Send (this, methodName) });
		}

		public void StopCoroutine (string methodName) {
			Engine.coroutines.RemoveAll (routine => routine.owner == this && routine.name == methodName);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	// A coroutine, or an Invoke when it has no routine.
	public class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double at;
		internal float rate;
		internal int frame;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }

		List<Transform> siblings {
			get { return parentTransform != null ? parentTransform.children : gameObject.inScene ? Engine.roots : new List<Transform> (); }
		}

		/// <summary>
		/// worldPositionStays is ignored and the local position is kept as it was, whereas Unity by
		/// default changes it so that the world position stays.
		/// </summary>
		public void SetParent (Transform parent, bool worldPositionStays = true) {
			siblings.Remove (this);
			parentTransform = parent;
			siblings.Add (this);
		}

		public Transform Find (string name) {
			// Matches direct children by exact name only; Unity's Find also follows a path such as
			// a/b.
			return children.Find (child => child.name == name);
		}

		public void SetAsFirstSibling () {
			siblings.Remove (this);
			siblings.Insert (0, this);
		}

		public void SetAsLastSibling () {
			siblings.Remove (this);
			siblings.Add (this);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}

	// Every object's transform; anchors at the centre, so the anchored position is the local one.
	public class RectTransform : Transform {
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}
}
