/*
 * Runs the mode selection screen. The Dress Up and Dish Washing buttons build their screens and
 * hide this one, Back returns to the main menu, and the sound toggle mirrors SoundController's
 * mute flag. lockTouch blocks repeated taps until ShowMyself clears it. Hiding deactivates the
 * object after timeToToggleScreenOnOff seconds through a coroutine, which ShowMyself cancels, so a
 * quick return keeps the screen active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ModeSelectionScreen : MonoBehaviour {

	bool lockTouch;

	public MainMenuScreen mainMenuScreen;
	public GameObject backbutton;
	public static ModeSelectionScreen Instance;
	public Character character;
	public Toggle soundToggle;
	
	public float timeToToggleScreenOnOff = 2f;

    // Use this for initialization
	void Awake () {
	    backbutton.SetActive(false);
		
		Instance = this;
	}
	
	void Start () 
	{
		if(SoundController.SharedController().isMute){
			// The toggle being on means sound is muted.
			soundToggle.isOn = true;
		} else {
			soundToggle.isOn = false;
		}
	}
	
	public void OnClickSound()
	{
		SoundController.toggleSound(soundToggle.isOn);
		SoundController.PlayTapFX();
	}
	
	void OnEnable () {
	}
	
	public void OnClickDressUp(){
		if(!lockTouch){
			lockTouch = true;
			SoundController.PlayTapFX();
			DressupScreen.InstantiateMyself();
			HideMyself();
		}
	}
	
	public void OnClickDishWashing(){
		if(!lockTouch){
			lockTouch = true;
			SoundController.PlayTapFX();
			DishWashingScreen.InstantiateMyself();
			HideMyself();
		}
	}
	
	public void OnClickBack(){
		if(!lockTouch){
			lockTouch = true;
			SoundController.PlayTapFX();
			HideMyself();
			mainMenuScreen.ShowMySelf();
		}
	}
	
	void Update () {
		
		if(!lockTouch){
            // Escape shows the main menu but leaves this screen active and unlocked.
            if (Input.GetKeyDown(KeyCode.Escape))
			{
				mainMenuScreen.ShowMySelf();
			}
		}
	}
	
	public void ShowMyself(){
		
		lockTouch = false;
		
		// Stopping by name works because HideMyself started the coroutine with the same string;
		// without this, a show within the delay would still be switched off.
		StopCoroutine("deactivateGameObject");
		gameObject.SetActive(true);
		
		transform.SetAsLastSibling();
		GetComponent<TweenPosition>().ResetAndPlayForward();
		
		Transform t = transform;
		// Child names must match exactly, including DishWasingButton, or Find returns null and
		// this line throws.
		t.Find("DressUpButton").GetComponent<TweenScale>().ResetAndPlayForward();
		t.Find("DishWasingButton").GetComponent<TweenScale>().ResetAndPlayForward();
		
		character.Show();
		
		if(SoundController.SharedController().isMute){
			soundToggle.isOn = true;
		} else {
			soundToggle.isOn = false;
		}
	}
	
	public void HideMyself(){
		TurnOffButtonAnimations();
	 	StartCoroutine("deactivateGameObject");
	}

	IEnumerator deactivateGameObject()
	{
		yield return new WaitForSeconds(timeToToggleScreenOnOff);
		gameObject.SetActive(false);
	} 
	
	public void TurnOnButtonAnimations () {
		Transform t = transform;
		t.Find("DressUpButton").GetComponent<Animator>().enabled = true;
		t.Find("DishWasingButton").GetComponent<Animator>().enabled = true;
	}
	
	void TurnOffButtonAnimations () {
		Transform t = transform;
		t.Find("DressUpButton").GetComponent<Animator>().enabled = false;
		t.Find("DishWasingButton").GetComponent<Animator>().enabled = false;
	}
	public void OnClickPainting () {
		Application.LoadLevel(3);
	}
}
