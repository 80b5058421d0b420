/*
 * Builds the dress-up screen from the DressUpScreen prefab, parents it under the Canvas-tagged
 * object and plays its tweens in a staggered sequence, enabling each tween's Animator once the
 * last tween has started. Start looks up the sibling ModeSelectionScreen for the Home button and
 * reveals the painting button after 10 s. Leaving destroys this screen after 2 s while the next
 * screen is shown at once.
 */
using UnityEngine;

public class DressupScreen : MonoBehaviour {
	public UITweener[] tweenAnimations;
	
	ModeSelectionScreen modeSelectionScreen;
	public Character character;
	public GameObject paintingButton;
	
	// Use this for initialization
	void Start () {
		// Relies on InstantiateMyself having parented the screen under the Canvas before Start
		// runs, so the mode selection screen is found as a sibling.
		Transform mainMenu = transform.parent.Find("ModeSelectionScreen");
		
		if(mainMenu){
			modeSelectionScreen = mainMenu.GetComponent<ModeSelectionScreen>();	
		} else {
			print("Can't find Main Menu");
		}
		
		Invoke("ShowPaintingButton", 10f);
	}
	
	void OnEnable () {
	}
	
	void OnDisable () {
	}
	
	void ShowPaintingButton () {
		paintingButton.SetActive(true);
	}
	
	public void OnClickPainting () {
		Application.LoadLevel(2);
	}

	public static DressupScreen InstantiateMyself () {
		DressupScreen screen = Resources.Load<DressupScreen>("DressUpScreen");
		DressupScreen newScreen = Instantiate(screen);
		RectTransform rectTransform = newScreen.GetComponent<RectTransform>();
		rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);        
		rectTransform.localScale = Vector3.one;
		rectTransform.anchoredPosition = new Vector2(1500f, 0f);
		
		newScreen.ShowMyself();
		return newScreen;		
	}
	
	public void ShowMyself(){
		transform.SetAsLastSibling();
		
		float delay = 1f;
		float diff = 0.3f;

		foreach(UITweener tw in tweenAnimations)
		{
			tw.delay = delay;
			tw.duration = 0.35f;
			tw.ResetAndPlayForward();
			delay += diff; 				
		} 
		
		// The delay now equals 1 + 0.3n for n tweens, for example 1.9 s for three, which is when
		// the last tween starts.
		Invoke("TurnOnButtonAnimations", delay);
	}
	
	public void HideMyself(){
		Destroy(gameObject, 2f);
	}
	
	public void OnClickHome(){
		HideMyself();
		modeSelectionScreen.ShowMyself();
	}

	public void OnClickMoveForward () {
		HideMyself();
		DishWashingScreen.InstantiateMyself();
	}
	
	public void OnClickReplay(){ 
		character.Show();
	} 
	
	public void TurnOnButtonAnimations () {
		foreach(UITweener tw in tweenAnimations)
		{
			Animator anim = tw.GetComponent<Animator>();
			if(anim){
				anim.enabled = true;
			}
		}
	}
	
	void TurnOffButtonAnimations () {
		foreach(UITweener tw in tweenAnimations)
		{
			Animator anim = tw.GetComponent<Animator>();
			if(anim){
				anim.enabled = false;
			}
		}

	}

	public void Select () {
		HideMyself();
	}

}
