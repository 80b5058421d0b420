/*
 * Swaps the face sprite through a wash: weeping on Init, happy while dragging, smiling after a
 * drag, laughing once clean; Dirt makes these calls.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Image))]
public class Face : MonoBehaviour {


	public Sprite happyFace;
	public Sprite smilingFace;
	public Sprite weepingFace;
	public Sprite laughingFace;

	private Image image;

	void Awake () {

		image = GetComponent<Image>();
	}

	public void OnInit () {
		image.sprite = weepingFace;
	}

	public void OnDragBegin() {
		image.sprite = happyFace;
	}

	public void OnDragEnd() {
		image.sprite = smilingFace;
	}

	public void OnDishWashingComplete() {
		image.sprite = laughingFace;
	}
}
