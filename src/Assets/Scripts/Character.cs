/*
 * Shows the character's saved outfit from DataManager and swaps single item sprites when a
 * DressUpItem is picked. Each pick also plays that item's particle burst and sound, stops the
 * matching grid button's animation, and records the item type. Once every one of the five types
 * has been picked, the forward button is revealed. The five index fields are shared state: Show
 * seeds them, GetDressUpSprite updates them, and Save writes them back to DataManager before
 * opening the mode selection screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Character : MonoBehaviour {

	public Image dressSprite;
	public Image shoesSprite;
	public Image glassesSprite;
	public Image eyesSprite;
	public Image hairsSprite;

	public ParticleSystem dressParticleSystem;
	public ParticleSystem shoesParticleSystem;
	public ParticleSystem glassesParticleSystem;
	public ParticleSystem eyesParticleSystem;
	public ParticleSystem hairsParticleSystem;

	public Sprite[] dresses;
	public Sprite[] shoes;
	public Sprite[] glasses;
	public Sprite[] eyes;
	public Sprite[] hairs;

	public Transform dressGridButton;
	public Transform shoesGridButton;
	public Transform glassesGridButton;
	public Transform eyesGridButton;
	public Transform hairsGridButton;

	/// <summary>
	/// Index of the sprite shown for each item type; these are the values Save persists.
	/// </summary>
	private int dressIndex;
	private int shoesIndex;
	private int glassesIndex;
	private int eyesIndex;
	private int hairsIndex;

	public GameObject forwardButton;
	/// <summary>
	/// Distinct item types picked on this screen, with capacity for the five types; the forward
	/// button appears once its count reaches TOTAL_DRESSUP_ITEM_TYPES.
	/// </summary>
	private List<Constants.DressUpItemType> completedDressupItems = new List<Constants.DressUpItemType>(Constants.TOTAL_DRESSUP_ITEM_TYPES);

	public void Start() {
	
		Show ();
	}

	public void Show() {

		Debug.Log ("DataManager.Instance.dress ====== " + DataManager.Instance.dress);
		Debug.Log ("DataManager.Instance.eyes ====== " + DataManager.Instance.eyes);
		Debug.Log ("DataManager.Instance.glasses ====== " + DataManager.Instance.glasses);
		Debug.Log ("DataManager.Instance.hairs ====== " + DataManager.Instance.hairs);
		Debug.Log ("DataManager.Instance.shoes ====== " + DataManager.Instance.shoes);

		// Hair index 0 sits at (12, 195) and every other hair at (9, 180); GetDressUpSprite
		// applies the same rule, so both places must change together.
		if (DataManager.Instance.hairs == 0) {
			Vector3 newPosition = hairsSprite.rectTransform.localPosition;
			newPosition.x = 12;
			newPosition.y = 195;
			hairsSprite.rectTransform.localPosition = newPosition;
		} else {
			Vector3 newPosition = hairsSprite.rectTransform.localPosition;
			newPosition.x = 9;
			newPosition.y = 180;
			hairsSprite.rectTransform.localPosition = newPosition;
		}

		// Saved indices are used directly as array indices, so a value outside an array's bounds
		// throws IndexOutOfRangeException.
		dressSprite.sprite = dresses [DataManager.Instance.dress];
		eyesSprite.sprite = eyes [DataManager.Instance.eyes];
		glassesSprite.sprite = glasses [DataManager.Instance.glasses];
		hairsSprite.sprite = hairs [DataManager.Instance.hairs];
		shoesSprite.sprite = shoes [DataManager.Instance.shoes];

		// Seeding the fields from the saved data means Save writes back the same outfit if nothing
		// is picked.
		dressIndex = DataManager.Instance.dress;
		eyesIndex = DataManager.Instance.eyes;
		glassesIndex = DataManager.Instance.glasses;
		hairsIndex = DataManager.Instance.hairs;
		shoesIndex = DataManager.Instance.shoes;
	}

	public void changeDressUpItem(DressUpItem item) {
		
		// Records the pick in the shared static array, indexed by enum order (DRESS 0 through
		// SHOES 4).
		Constants.selectedDressUpImageIndices [(int)item.itemType] = item.itemIndex;

		ParticleSystem particle = null;
		Transform gridTransform = null;

		switch (item.itemType) {
		case Constants.DressUpItemType.DRESS:
			// GetDressUpSprite also stores the index and, for hair, moves the image; SetNativeSize
			// then resizes the Image to the new sprite's pixel size.
			dressSprite.sprite = GetDressUpSprite (item);
			particle = dressParticleSystem;
			gridTransform = dressGridButton;
			dressSprite.SetNativeSize ();
			break;

		case Constants.DressUpItemType.EYES:
			eyesSprite.sprite = GetDressUpSprite (item);
			eyesSprite.SetNativeSize ();
			particle = eyesParticleSystem;
			gridTransform = eyesGridButton;
			break;

		case Constants.DressUpItemType.GLASSES:
			glassesSprite.sprite = GetDressUpSprite (item);
			glassesSprite.SetNativeSize ();
			particle = glassesParticleSystem;
			gridTransform = glassesGridButton;
			break;

		case Constants.DressUpItemType.HAIRS:
			hairsSprite.sprite = GetDressUpSprite (item);
			hairsSprite.SetNativeSize ();
			particle = hairsParticleSystem;
			gridTransform = hairsGridButton;

			break;

		case Constants.DressUpItemType.SHOES:
			shoesSprite.sprite = GetDressUpSprite (item);
			shoesSprite.SetNativeSize ();
			particle = shoesParticleSystem;
			gridTransform = shoesGridButton;
			break;

		default:
			break;
		}

		// Play(true) also plays child particle systems; the AudioSource is expected on the
		// particle system's GameObject.
		particle.Play (true);
		particle.GetComponent<AudioSource> ().Play ();

		// Turning the Animator off leaves the button at whatever scale its last frame set, so the
		// scale is reset to one.
		gridTransform.GetComponent<Animator> ().enabled = false;
		gridTransform.localScale = Vector3.one;

		// Repeat picks of one type count once: two dresses and then eyes give a count of 2.
		if (!completedDressupItems.Contains (item.itemType)) {
			completedDressupItems.Add (item.itemType);
		}

		// The activeSelf check makes the reveal and its sound happen only once.
		if (!forwardButton.activeSelf && completedDressupItems.Count >= Constants.TOTAL_DRESSUP_ITEM_TYPES) {
			showMoveForwardButton ();
		}

		SoundController.PlayFeedBackFX (1f);
	}

	private void showMoveForwardButton() {

		SoundController.PlayFX (SoundController.SharedController ().ThankYouImReady);
		forwardButton.SetActive (true);

		// Slides the button from its current position to 15 units to the right.
		TweenPosition tween = forwardButton.GetComponent<TweenPosition> ();
		Vector3 position = forwardButton.transform.localPosition;
		tween.from = position;
		position.x += 15.0f;
		tween.to = position;
		tween.enabled = true;
	}

	/// <summary>
	/// Returns the sprite for the item's type and index and stores that index in the matching
	/// field; for hair it also repositions the image. An unmatched type returns null.
	/// </summary>
	public Sprite GetDressUpSprite (DressUpItem item) {
		
		Sprite sprite = null; 

		switch (item.itemType) {
		case Constants.DressUpItemType.DRESS:
			sprite = dresses [item.itemIndex];
			dressIndex = item.itemIndex;
			break;

		case Constants.DressUpItemType.EYES:
			sprite = eyes [item.itemIndex];
			eyesIndex = item.itemIndex;
			break;

		case Constants.DressUpItemType.GLASSES:
			sprite = glasses [item.itemIndex];
			glassesIndex = item.itemIndex;
			break;

		case Constants.DressUpItemType.HAIRS:
			sprite = hairs [item.itemIndex];

			if (item.itemIndex == 0) {
				Vector3 newPosition = hairsSprite.rectTransform.localPosition;
				newPosition.x = 12;
				newPosition.y = 195;
				hairsSprite.rectTransform.localPosition = newPosition;
			} else {
				Vector3 newPosition = hairsSprite.rectTransform.localPosition;
				newPosition.x = 9;
				newPosition.y = 180;
				hairsSprite.rectTransform.localPosition = newPosition;
			}

			hairsIndex = item.itemIndex;
			break;

		case Constants.DressUpItemType.SHOES:
			sprite = shoes [item.itemIndex];
			shoesIndex = item.itemIndex;
			break;

		default:
			break;
		}

		return sprite;
	}

	/// <summary>
	/// Copies the current indices to DataManager, persists them, then switches to the mode
	/// selection screen.
	/// </summary>
	public void Save() {
	
		DataManager.Instance.dress = dressIndex;
		DataManager.Instance.glasses = glassesIndex;
		DataManager.Instance.hairs = hairsIndex;
		DataManager.Instance.eyes = eyesIndex;
		DataManager.Instance.shoes = shoesIndex;

		DataManager.Instance.Save ();

		ModeSelectionScreen.Instance.ShowMyself ();
	}
}
