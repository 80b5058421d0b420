/*
 * Counts left mouse button releases and asks PlatformManager for an interstitial ad whenever the
 * count is a multiple of showAdAtClick.
 */
using UnityEngine;

public class ShowAdAt : MonoBehaviour {

	public int showAdAtClick = 30;
	private int clicksCounter = 1;
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonUp (0)) {
			clicksCounter++;
			if (clicksCounter % showAdAtClick == 0) {
				PlatformManager.Instance.ShowInterstitial ();
			}
		}
	}
}
