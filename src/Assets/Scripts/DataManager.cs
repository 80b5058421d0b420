/*
 * Keeps the chosen index of each of the five item kinds in one instance, made on first use. The
 * constructor reads the indices from PlayerPrefs, with 0 when a key is absent, and Save writes
 * them back under the same keys.
 */
using UnityEngine;

public class DataManager {

	static DataManager instance;

	public int dress;
	public int eyes;
	public int glasses;
	public int hairs;
	public int shoes;

	public static DataManager Instance {
		get {
			if (instance == null) {
				instance = new DataManager ();
			}
			return instance;
		}
	}

	public DataManager () {

		dress = PlayerPrefs.GetInt ("dress", 0);
		eyes = PlayerPrefs.GetInt ("eyes", 0);
		glasses = PlayerPrefs.GetInt ("glasses", 0);
		hairs = PlayerPrefs.GetInt ("hairs", 0);
		shoes = PlayerPrefs.GetInt ("shoes", 0);
	}

	public void Save () {

		PlayerPrefs.SetInt ("dress", dress);
		PlayerPrefs.SetInt ("eyes", eyes);
		PlayerPrefs.SetInt ("glasses", glasses);
		PlayerPrefs.SetInt ("hairs", hairs);
		PlayerPrefs.SetInt ("shoes", shoes);
	}
}
