/*
 * Controls the main menu. Play and Quit play a tap sound and lock further taps until ShowMySelf
 * unlocks them; Play moves the menu behind its siblings, and ShowMySelf brings it back to the
 * front and replays its TweenPosition.
 */
using UnityEngine;

public class MainMenuScreen : MonoBehaviour {

	void Start () {
		TweenChildren();
		ShowMySelf();
	}

	bool lockTouch;

	void OnEnable () {
	}
	 
	public void OnClickPlay () {		
		if(!lockTouch){
			lockTouch = true;
			SoundController.PlayTapFX();
			HideMyself();
		}
	}
	
	public void OnClickMoreGames () {
		SoundController.PlayFX(SoundController.SharedController().MoreFunSound);
	}
	
	public void OnClickFeedback () {
		SoundController.PlayFX(SoundController.SharedController().LoveYouSound);
	}
	
	public void OnClickQuit () {
		if(!lockTouch){
			lockTouch = true;
			SoundController.PlayTapFX();
			Application.Quit();
		}
	}

	public void ShowMySelf(){
		lockTouch = false;
		TurnOffButtonAnimations();
		
	 	transform.SetAsLastSibling();
        GetComponent<TweenPosition>().ResetAndPlayForward();
		TweenChildren();
	}
	
	public void TweenChildren () {
	}
	
	public void TurnOnButtonAnimations () {
	}
	
	void TurnOffButtonAnimations () {
	}
	
	public void HideMyself(){
	 	// Hides by draw order only: as first sibling the menu sits behind its siblings and stays
	 	// active.
	 	transform.SetAsFirstSibling();
	 	
	 	TurnOffButtonAnimations();
	} 
 
}
