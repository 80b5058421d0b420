/*
 * Settings button that opens a menu: each tap alternates between playing the menu tweens forward
 * and in reverse, with isMenuOpen tracking which one ran last. The sound toggle is kept in step
 * with SoundController's mute state.
 */
using UnityEngine;

public class SettingsController : MonoBehaviour {

	public GameObject settingsGO;
	public GameObject replayGO;
	public GameObject homeGO;
	public GameObject soundGO;

	private bool isMenuOpen;

	void Start () {

		// Keeps this object alive across scene loads.
		DontDestroyOnLoad (this);
		InitSound ();

	}

	public void OnClickSettings () {

		SoundController.PlayTapFX ();

		if (isMenuOpen) {

			CloseSettingsMenu ();

		} else {

			OpenSettingsMenu ();

		}

		// Flipped after the open or close call, so true means the menu is open.
		isMenuOpen = !isMenuOpen;
	}

	public void OnClickSound () {

		// Passes the toggle's current isOn value to SoundController.toggleSound.
		toggleSound(soundGO.GetComponent<UnityEngine.UI.Toggle>().isOn);
		SoundController.PlayTapFX ();

	}

	public void OnClickReplay () {
	
		SoundController.PlayTapFX ();
	}

	public void OnClickHome () {

		SoundController.PlayTapFX ();

		CloseSettingsMenu ();

		// Forces the closed state so the next settings tap opens the menu.
		isMenuOpen = false;
	}

	public void OpenSettingsMenu () {

		settingsGO.GetComponent<TweenRotation> ().PlayForward ();
		replayGO.GetComponent<TweenRotation> ().PlayForward ();
		homeGO.GetComponent<TweenRotation> ().PlayForward ();
		soundGO.GetComponent<TweenRotation> ().PlayForward ();

		// The settings button only rotates; the other three also slide.
		replayGO.GetComponent<TweenPosition> ().PlayForward ();
		homeGO.GetComponent<TweenPosition> ().PlayForward ();
		soundGO.GetComponent<TweenPosition> ().PlayForward ();

	}

	public void CloseSettingsMenu () {

		settingsGO.GetComponent<TweenRotation> ().PlayReverse ();
		replayGO.GetComponent<TweenRotation> ().PlayReverse ();
		homeGO.GetComponent<TweenRotation> ().PlayReverse ();
		soundGO.GetComponent<TweenRotation> ().PlayReverse ();

		replayGO.GetComponent<TweenPosition> ().PlayReverse ();
		homeGO.GetComponent<TweenPosition> ().PlayReverse ();
		soundGO.GetComponent<TweenPosition> ().PlayReverse ();
	}

	void InitSound () {
		// The toggle shows on when SoundController reports mute.
		if (SoundController.SharedController ().isMute) {
			soundGO.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		} else {
			soundGO.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
	}
		
	private void toggleSound(bool isEnabled) {
		SoundController.toggleSound (isEnabled);
	}
}
