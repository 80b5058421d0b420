/*
 * Runs one dish-washing round. GameStart raises onGameStart, which resets Score and enables
 * scrubbing in Dirt, then sets up a dish and animates it in. Timer's onTimeComplete leads to
 * GameEnd, which raises onGameEnd for its listeners.
 */
using UnityEngine;

public class DishWashingController : MonoBehaviour {

	public Score score;
	public DishWashingItem dishWashingItem;

	public delegate void OnDishWashingGameStart();
	public static event OnDishWashingGameStart onGameStart;

	public delegate void OnDishWashingGameEnd();
	public static event OnDishWashingGameEnd onGameEnd;

	public void OnClickPlay () {
		GameStart ();
	}

	void OnEnable() {

		Timer.onTimeComplete += Timer_onTimeComplete;
	}

	void OnDisable() {

		Timer.onTimeComplete -= Timer_onTimeComplete;
	}

	void Timer_onTimeComplete ()
	{
		GameEnd ();
	}

	public void OnClickPainting () {

		// Loads the scene with build index 2.
		Application.LoadLevel (2);
	}

	public void GameStart() {

		// Raised before Init so listeners are in round state when the first dish appears.
		if (onGameStart != null) {
			onGameStart ();
		}

		dishWashingItem.Init ();
		StartCoroutine (dishWashingItem.AnimateInScreen ());
	}

	public void GameEnd() {

		if (onGameEnd != null) {
			onGameEnd ();
		}
	}
}
