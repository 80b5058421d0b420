/*
 * On the first click or tap, starts the timer and the game, then hides itself; isLock stops any
 * repeat.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {
    bool isLock;

    public Timer timer;
    public DishWashingController dishwashingController;
    void Update()
    {
        if (!isLock && Input.GetMouseButtonDown(0))
        {
            isLock = true;
            timer.startTimer();
            dishwashingController.OnClickPlay();
            gameObject.SetActive(false);
        }
    }
}
