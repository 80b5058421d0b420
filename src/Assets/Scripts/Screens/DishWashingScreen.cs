/*
 * Builds a screen from the DishWashingScreen prefab in Resources, places it under the
 * Canvas-tagged object and plays its tweens one after another. Hiding plays them in reverse and
 * destroys the object later. Home and Replay schedule the next step with Invoke after 2.5 s,
 * either showing the mode selection screen found in Start or building a fresh copy of this screen.
 */
using UnityEngine;

public class DishWashingScreen : MonoBehaviour {
	public UITweener[] tweenAnimations;

	private ModeSelectionScreen modeSelectionScreen;

	void Start () {
		Transform mainMenu = transform.parent.Find("ModeSelectionScreen");
		
		if(mainMenu){
			modeSelectionScreen = mainMenu.GetComponent<ModeSelectionScreen>();	
		} else {
			print("Can't find Main Menu");
		}
	}
	
	public static DishWashingScreen InstantiateMyself () {
		DishWashingScreen screen = Resources.Load<DishWashingScreen>("DishWashingScreen");
		DishWashingScreen newScreen = Instantiate(screen);
		RectTransform rectTransform = newScreen.GetComponent<RectTransform>();
		rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);        
		rectTransform.localScale = Vector3.one;
		rectTransform.anchoredPosition = new Vector2(1000f, 0f);
		
		newScreen.ShowMyself();
		return newScreen;		
	} 
		
	public void ShowMyself(){
		transform.SetAsLastSibling();
		
		float delay = 1f;
		float diff = 0.3f;

		foreach(UITweener tw in tweenAnimations)
		{
			// Tweens start at 1.0, 1.3, 1.6 s and so on, each lasting 0.35 s.
			tw.delay = delay;
			tw.duration = 0.35f;
			tw.ResetAndPlayForward();
			delay += diff; 				
		} 
	}
	
	public void HideMyself(){
		float delay = 1f;
		float diff = 0.3f;
		
		foreach(UITweener tw in tweenAnimations)
		{
			tw.delay = delay;
			tw.duration = 0.35f;
			tw.PlayReverse();
			delay += diff;
		} 
		
		// With n tweens the delay ends at 1 + 0.3n, so the object is destroyed at 2 + 0.3n s. The
		// 2.5 s Invokes in OnClickHome and OnClickReplay only fire if the object still exists
		// then, which needs at least two tweens.
		Destroy(gameObject, delay + 1f);
	}
	
	public void OnClickHome(){
		HideMyself();
		Invoke("ShowMainMenu", 2.5f);
	}
	
	void ShowMainMenu(){
		modeSelectionScreen.ShowMyself();
	}
	
	public void OnClickReplay(){ 
		HideMyself();
		Invoke("CreateNewObject", 2.5f);
	}
	
	void CreateNewObject () 
	{
	    InstantiateMyself();
	}
	
	public void BlinkTapToPlay(GameObject go){
    	TweenAlpha item = TweenAlpha.Begin(go, 1.2f, 1f);
    	item.from = 0.2f;
    	item.method = UITweener.Method.EaseOut;
    	// Alpha swings between 0.2 and 1, taking 1.2 s each way.
    	item.style = UITweener.Style.PingPong;
    }
}
