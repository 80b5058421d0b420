/*
 * Counts down a round. startTimer sets 40 units and, after 1 s, calls timeScheduler every 1/30 s.
 * Each call lowers the time only while isRunning, which pauses when a wash completes and resumes
 * when the next dish animates in. When the time drops below zero, it is clamped to 0, the
 * scheduler stops and onTimeComplete fires. Update redraws the labels every frame.
 */
using UnityEngine;
using System.Globalization;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text minuteLabel;
	public Text secondsLabel;

	private float timeRemaining;
	private const string TIME_SCHEDULER_NAME = "timeScheduler";
	/// <summary>
	/// One thirtieth of a second.
	/// </summary>
	private const float TIME_SCHEDULER_INTERVAL = 0.033333335f;

	public bool isRunning = true;

	public delegate void OnComplete();
	public static event OnComplete onTimeComplete;


	void OnEnable() {

		Dirt.onDishWashComplete += Dirt_onDishWashComplete;
		DishWashingItem.onAnimatingIn += DishWashingItem_onAnimatingIn;
	}

	void OnDisable() {

		Dirt.onDishWashComplete -= Dirt_onDishWashComplete;
		DishWashingItem.onAnimatingIn -= DishWashingItem_onAnimatingIn;
	}

	void Dirt_onDishWashComplete ()
	{
		pauseTimer ();
	}

	void DishWashingItem_onAnimatingIn ()
	{
		resumeTimer ();
	}

	public void startTimer() {

		timeRemaining = Constants.DISHWASHING_GAME_TIME;
		isRunning = true;
		InvokeRepeating (TIME_SCHEDULER_NAME, 1, TIME_SCHEDULER_INTERVAL);
	}

	public void resumeTimer() {

		isRunning = true;

	}

	public void pauseTimer() {

		isRunning = false;
	}

	void Update () {

		// The invariant culture guarantees '.' as the separator; 7.5 becomes "07.50", so the
		// labels show "07" and "50".
		string text = string.Format (CultureInfo.InvariantCulture, "{0:00.00}", timeRemaining);
		string[] timers = text.Split ('.');
		string minutes = timers[0];
		string seconds = timers [1];

		minuteLabel.text = minutes;
		secondsLabel.text = seconds;
	}

	void timeScheduler() {

		if (isRunning) {
			// Each tick removes 0.03 while 1/30 s passes, so 40 units last about 44.4 s of running
			// time.
			timeRemaining -= TIME_SCHEDULER_INTERVAL * 0.9f;

			if (timeRemaining < 0) {
				timeRemaining = 0;
				CancelInvoke(TIME_SCHEDULER_NAME);
				pauseTimer();

				if (onTimeComplete != null) {
					onTimeComplete ();
				}
			}
		}
	}

	/// <summary>
	/// Assignment replaces every existing subscriber with this single callback, unlike the +=
	/// subscriptions elsewhere.
	/// </summary>
	public static void SetOnTimeCompleted(OnComplete callback) {
		onTimeComplete = callback;
	}
}
