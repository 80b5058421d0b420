// Stand-in for Unity's art and sound: sprites and clips are named blank placeholders, and the
// speaker prints each clip that an AudioSource plays unless it is muted.
using System;

namespace UnityEngine {

	public class Sprite : Object {
		public Rect rect = new Rect { width = 100f, height = 100f };
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;

		public void Play () {
			PlayOneShot (clip);
		}

		public void PlayDelayed (float delay) {
			Play ();
		}

		public void Stop () {
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {
			if (!mute && clip != null) {
				Console.WriteLine ("sound: " + clip.name);
			}
		}
	}

	public class ParticleSystem : Component {
		public void Play (bool withChildren) {
		}
	}

	public class Animator : Behaviour {
	}
}
