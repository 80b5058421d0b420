/*
 * On onGameEnd, fills in this round's score and the saved best, staggers its slide-in tweens,
 * later starts a ping-pong blink on the play-again button, and turns on the painting button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScreen : MonoBehaviour {

	public TweenPosition[] tweenAnimations;
	public Text scoreLabel;
	public Text bestScoreLabel;

	public GameObject playAgainButton;
	public GameObject paintingButton;

	void OnEnable() {

		DishWashingController.onGameEnd += DishWashingController_onGameEnd;
	}

	void OnDisable() {

		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
	}

	void DishWashingController_onGameEnd ()
	{
		ShowMyself ();
		SoundController.PlayApplauseFX (1f);
	}

	public void ShowMyself() {

		scoreLabel.text = "Score : " + Score.score;
		bestScoreLabel.text = "Best Score : " + Score.getSavedBestScore ();

		float delay = 0.5f;
		float delayOffset = 0.25f;

		foreach (TweenPosition tw in tweenAnimations) {
			// Delays step by 0.25 s: three tweens start at 0.5, 0.75 and 1.0 s, leaving delay at
			// 1.25, so the blink begins at 2.25 s.
			tw.delay = delay;
			tw.duration = 0.5f;
			tw.PlayForward ();
			delay += delayOffset;
		}

		Invoke ("BlinkPlayAgain", delay + 1);

		paintingButton.gameObject.SetActive (true);
	}

	public void BlinkPlayAgain() {

		// Fades between 0.1 and 1 alpha, with each leg taking 1.2 s, repeating back and forth.
		TweenAlpha tween = TweenAlpha.Begin (playAgainButton, 1.2f, 1.0f);
		tween.from = 0.1f;
		tween.method = UITweener.Method.EaseOut;
		tween.style = UITweener.Style.PingPong;
	}

	public void HideMyself() {
		gameObject.SetActive (false);
	}
}
