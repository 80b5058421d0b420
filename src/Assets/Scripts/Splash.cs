/*
 * Loads the scene with build index SceneToLoad, 1 by default, when GoToMenu runs.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	public int SceneToLoad = 1;

	void Start () {
	
	}

	public void GoToMenu() {

		Application.LoadLevel (SceneToLoad);
	
	}

}
