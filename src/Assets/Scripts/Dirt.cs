/*
 * Dirt layered over a dish that the player rubs away. Init picks a random plate or cup dirt
 * sprite, restores full opacity, scales it to the screen and enables dragging. Dragging only has
 * an effect between the controller's start and end events. Each drag call lowers the alpha, and
 * once it drops below zero the static completion event fires a single time and the face laughs.
 * BeginDrag and EndDrag switch the particles, face and repeating scrub sound on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dirt : MonoBehaviour {

	public Face face;
	public Constants.DishWashingItemType itemType;


	public delegate void OnDishWashComplete();
	/// <summary>
	/// Static event; Score, Timer and DishWashingItem subscribe to it.
	/// </summary>
	public static event OnDishWashComplete onDishWashComplete;

	private ParticleSystem particles;
	private Image image;

	public Sprite[] plateDirts;
	public Sprite[] cupDirts;

	private bool isDragActive;
	private bool isPlayingGame;

	void Awake () {
	
		image = GetComponent<Image> ();
		// Needs a child named "Particles" with a ParticleSystem; Transform.Find returns null
		// otherwise and GetComponent then throws.
		particles = transform.Find ("Particles").GetComponent<ParticleSystem> ();
		particles.gameObject.SetActive (false);

	}

	void OnEnable() {

		// Subscribing in OnEnable and unsubscribing in OnDisable keeps the static events from
		// calling disabled objects.
		DishWashingController.onGameStart += DishWashingController_onGameStart;
		DishWashingController.onGameEnd += DishWashingController_onGameEnd;

	}

	void OnDisable() {

		DishWashingController.onGameStart -= DishWashingController_onGameStart;
		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
	}

	void DishWashingController_onGameStart ()
	{
		isPlayingGame = true;	
	}

	void DishWashingController_onGameEnd ()
	{
		isPlayingGame = false;
	}

	public void Init(Constants.DishWashingItemType itemType) {
	
		this.itemType = itemType;

		image.sprite = getRandomDirtSprite ();
		Color color = image.color;
		color.a = 1f;
		image.color = color;
		image.SetNativeSize ();

		// Scales the native size by the screen ratio factor.
		image.rectTransform.sizeDelta = Constants.getAdjustedScreenRect (image.rectTransform.sizeDelta);

		isDragActive = true;

		face.OnInit ();
	}

	private Sprite getRandomDirtSprite()
	{
		Sprite[] dirts = plateDirts;

		if (itemType == Constants.DishWashingItemType.CUP) {
			dirts = cupDirts;
		}

		int randomIndex = Random.Range (0, dirts.Length);
		return dirts [randomIndex];
	}

	public void OnDrag () {

		if (isDragActive && isPlayingGame) {
			Color color = image.color;
			// At one call per frame, alpha falls 0.3 per second, so fading from 1 takes a little
			// over 3.3 seconds of dragging.
			color.a -= 0.3f * Time.deltaTime;
			image.color = color;

			if (color.a < 0) {

				particles.gameObject.SetActive (false);

				face.OnDishWashingComplete();

				// Clearing this stops later drags from firing completion again until the next
				// Init.
				isDragActive = false;

				if (onDishWashComplete != null) {
					onDishWashComplete();
				}

				SoundController.PlayCleanAndApplauseFX(1.0f);
			}
			else {
				particles.gameObject.SetActive (true);
			}

		}
	}

	public void BeginDrag () {

		particles.gameObject.SetActive (true);
		if (isDragActive) {
			face.OnDragBegin();
		}
		// The scrub sound first plays after 0.1 s and then every 1.25 s until EndDrag cancels it.
		InvokeRepeating ("PlayChunChunSound", 0.1f, 1.25f);

	}

	public void EndDrag () {

		particles.gameObject.SetActive (false);
		if (isDragActive) {
			face.OnDragEnd();
		}
		CancelInvoke ("PlayChunChunSound");
	}

	private void PlayChunChunSound() {

		if (isDragActive) {
			SoundController.PlayChunChunFX (1f);
		}
	}

}
