/*
 * Passes Engine.Play two scene builders, Splash and Menu, and a table of named factories for the
 * DressUpScreen, DishWashingScreen and GridItem prefabs. Each builder makes objects through the
 * small helpers at the end (Make, Button, Toggle, Move, Scale, Turn, Sprites, Clip). It then wires
 * the scripts' public fields to one another, directly or by reflection through Set when a field
 * name is built from the item type strings. itemTypes and itemArrays are parallel: index i joins a
 * type's object and field names with its sprite array field and with that type's image count in
 * Constants.DRESSUP_ITEM_TOTAL_IMAGES.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// What the game's scenes and prefabs hold, built in code: the objects, their components and the
// inspector fields that the scripts read. Art and sounds are blank placeholders named after what they are.
public static class Levels {

	static readonly string[] itemTypes = { "Dress", "Eyes", "Glasses", "Hairs", "Shoes" };
	/// <summary>
	/// These are the names of the sprite-array fields on Character and GridManager, in itemTypes'
	/// order. GetField looks them up by these strings, so a name with no matching public field
	/// makes GetField return null and the following SetValue or GetValue throw.
	/// </summary>
	static readonly string[] itemArrays = { "dresses", "eyes", "glasses", "hairs", "shoes" };
	/// <summary>
	/// Counts the GridItem copies made, so each copy gets its own name.
	/// </summary>
	static int gridItems;

	public static void Load () {
		// Reset so that every Load numbers its grid items from 1 again.
		gridItems = 0;
		Engine.Play (new List<Action> { Splash, Menu }, new Dictionary<string, Func<GameObject>> {
			{ "DressUpScreen", DressUpScreen },
			{ "DishWashingScreen", DishWashingScreen },
			{ "GridItem", GridItem }
		});
	}

	static void Splash () {
		// The splash animation's event calls GoToMenu at its end.
		Make<Splash> ("Splash", null).Invoke ("GoToMenu", 2f);
		Make<PlatformManager> ("PlatformManager", null);
	}

	static void Menu () {
		SoundController sound = Make<SoundController> ("SoundController", null);
		// Fills each public AudioClip field with a clip named after the field. Each AudioClip[]
		// field gets two clips, so a field X holds X1 and X2.
		foreach (FieldInfo field in typeof (SoundController).GetFields ()) {
			if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (sound, Clip (field.Name));
			} else if (field.FieldType == typeof (AudioClip[])) {
				field.SetValue (sound, new AudioClip[] { Clip (field.Name + "1"), Clip (field.Name + "2") });
			}
		}
		// This must follow the loop, which is what sets MainMenuBgSound; before it the clip would
		// be null.
		sound.gameObject.AddComponent<AudioSource> ().clip = sound.MainMenuBgSound;
		sound.soundButton = Make<UIToggle> ("SoundButton", sound.transform);
		// Setting value before onChange is wired means the switch from false to true runs no
		// callback. EventDelegate.Set below also clears the list before adding.
		sound.soundButton.value = true;
		EventDelegate.Set (sound.soundButton.onChange, sound.OnClickedSoundButton);

		GameObject canvas = new GameObject ("Canvas");
		canvas.tag = "Canvas";
		Transform c = canvas.transform;

		MainMenuScreen menu = Make<MainMenuScreen> ("MainMenuScreen", c);
		// The tween's to is left at zero, so played forward it slides the screen from 800 above
		// down to its origin.
		Move (menu.gameObject, new Vector3 (0f, 800f, 0f), 0.5f);
		Button ("PlayButton", menu.transform, menu.OnClickPlay);
		Button ("MoreGamesButton", menu.transform, menu.OnClickMoreGames);
		Button ("FeedbackButton", menu.transform, menu.OnClickFeedback);
		Button ("QuitButton", menu.transform, menu.OnClickQuit);

		ModeSelectionScreen modes = Make<ModeSelectionScreen> ("ModeSelectionScreen", c);
		Move (modes.gameObject, new Vector3 (0f, 800f, 0f), 0.5f);
		modes.mainMenuScreen = menu;
		// With null side buttons the character gets only its images and sprite arrays, with no
		// sparkles and no grid buttons.
		modes.character = Character (modes.transform, null);
		modes.backbutton = Button ("BackButton", modes.transform, modes.OnClickBack);
		modes.soundToggle = Toggle ("SoundToggle", modes.transform, modes.OnClickSound);
		// Scale returns the button's object rather than the tween, so the Animator is added to the
		// button itself.
		Scale (Button ("DressUpButton", modes.transform, modes.OnClickDressUp)).AddComponent<Animator> ();
		Scale (Button ("DishWasingButton", modes.transform, modes.OnClickDishWashing)).AddComponent<Animator> ();
		Button ("PaintingButton", modes.transform, modes.OnClickPainting);

		UnlockItemDialgoue unlock = Make<UnlockItemDialgoue> ("UnlockItemDialogue", c);
		Scale (unlock.gameObject);
		unlock.itemSprite = Make<Image> ("UnlockItemImage", unlock.transform);
		Button ("WatchVideoButton", unlock.transform, unlock.OnClickWatchAVideoAd);
		Button ("CloseButton", unlock.transform, unlock.CloseSelf);

		SettingsController settings = Make<SettingsController> ("Settings", null);
		Transform s = settings.transform;
		// Turn leaves the tween disabled, so each settings button spins only when a script plays
		// it.
		settings.settingsGO = Turn (Button ("SettingsButton", s, settings.OnClickSettings));
		settings.replayGO = Turn (Button ("SettingsReplayButton", s, settings.OnClickReplay));
		settings.homeGO = Turn (Button ("SettingsHomeButton", s, settings.OnClickHome));
		settings.soundGO = Turn (Toggle ("SettingsSoundToggle", s, settings.OnClickSound).gameObject);
		int y = 0;
		foreach (GameObject item in new[] { settings.replayGO, settings.homeGO, settings.soundGO }) {
			// y -= 100 is evaluated for each item in turn, so replay, home and sound end at y
			// -100, -200 and -300, sliding out from the settings button's origin.
			Move (item, new Vector3 (), 0.3f).to = new Vector3 (0f, y -= 100, 0f);
		}

		Make<ShowAdAt> ("ShowAdAt", null);
	}

	static GameObject DressUpScreen () {
		DressupScreen screen = Make<DressupScreen> ("DressUpScreen", null);
		Transform t = screen.transform;
		// Played forward, this slides the screen in from x 1500 to its origin.
		screen.tweenAnimations = new UITweener[] { Move (screen.gameObject, new Vector3 (1500f, 0f, 0f), 0.35f) };

		ScrollRect scroll = Make<ScrollRect> ("ScrollView", t);
		// GridManager sits on the same object as the GridLayoutGroup that arranges its cells.
		GridManager grid = Make<GridLayoutGroup> ("Grid", scroll.transform).gameObject.AddComponent<GridManager> ();
		grid.scrollRect = scroll;
		// The name matches the GridItem factory registered in Load.
		grid.GridItemPrefab = Resources.Load<DressUpItem> ("GridItem");

		Transform[] sideButtons = new Transform[itemTypes.Length];
		for (int i = 0; i < itemTypes.Length; i++) {
			// name is declared inside the loop, so each click lambda keeps its own string, e.g.
			// "DressButton". If the lambda captured i instead, every button would read i after the
			// loop ended (5), and itemTypes[5] is out of range.
			string name = itemTypes [i] + "Button";
			GameObject button = Button (name, t, () => grid.OnClickGridSideItem (name));
			button.AddComponent<Animator> ();
			sideButtons [i] = button.transform;
		}

		// Passing the side buttons makes Character add a sparkle and a grid button field for each
		// type.
		Character character = Character (t, sideButtons);
		screen.character = character;
		grid.character = character;
		foreach (string array in itemArrays) {
			// Copies each sprite-array reference from the character to the grid's field of the
			// same name, so both scripts share the same arrays.
			Set (grid, array, typeof (Character).GetField (array).GetValue (character));
		}
		// The forward button saves the character's choice before the screen moves on.
		character.forwardButton = Button ("ForwardButton", character.transform, () => {
			character.Save ();
			screen.Select ();
		});
		// Both from and to are left at zero, so this tween does nothing until a script sets them.
		character.forwardButton.AddComponent<TweenPosition> ().enabled = false;
		character.forwardButton.SetActive (false);

		Button ("DressUpHomeButton", t, screen.OnClickHome);
		Button ("DressUpReplayButton", t, screen.OnClickReplay);
		Button ("NextButton", t, screen.OnClickMoveForward);
		screen.paintingButton = Button ("DressUpPaintingButton", t, screen.OnClickPainting);
		screen.paintingButton.SetActive (false);
		return screen.gameObject;
	}

	static GameObject GridItem () {
		// The pre-increment runs before the concatenation, so the first copy is GridItem1.
		GameObject item = new GameObject ("GridItem" + ++gridItems);
		item.AddComponent<Button> ();
		item.AddComponent<DressUpItem> ();
		Make<Image> ("lock", item.transform).gameObject.SetActive (false);
		return item;
	}

	static GameObject DishWashingScreen () {
		DishWashingScreen screen = Make<DishWashingScreen> ("DishWashingScreen", null);
		Transform t = screen.transform;

		Text tap = Make<Text> ("TapToContinue", t);
		tap.text = "Tap to continue";
		TapToContinue tapToContinue = tap.gameObject.AddComponent<TapToContinue> ();
		Timer timer = Make<Timer> ("Timer", t);
		timer.minuteLabel = Make<Text> ("Minutes", timer.transform);
		timer.secondsLabel = Make<Text> ("Seconds", timer.transform);
		tapToContinue.timer = timer;

		Score score = Make<Text> ("Score", t).gameObject.AddComponent<Score> ();
		score.bestScoreLabel = Make<Text> ("BestScore", t);

		DishWashingController controller = Make<DishWashingController> ("DishWashingController", t);
		controller.score = score;
		tapToContinue.dishwashingController = controller;

		DishWashingItem dish = Make<DishWashingItem> ("Dish", t);
		// Names the sprites Plate1 up to the count that Constants gives for plates (index 0); cups
		// use index 1.
		dish.plateSprites = Sprites ("Plate", Constants.DISHWASHING_ITEM_TOTAL_IMAGES [0]);
		dish.cupSprites = Sprites ("Cup", Constants.DISHWASHING_ITEM_TOTAL_IMAGES [1]);
		// The dish starts off screen at y -700, where its in-tween also starts, so playing that
		// tween slides it up to its origin.
		dish.transform.localPosition = new Vector3 (0f, -700f, 0f);
		dish.tweenPositionIn = Move (dish.gameObject, new Vector3 (0f, -700f, 0f), 0.5f);
		dish.tweenPositionOut = Move (dish.gameObject, new Vector3 (), 0.5f);
		// Set replaces anything already in onFinished with this one callback.
		EventDelegate.Set (dish.tweenPositionOut.onFinished, dish.OnAnimateOutScreen);
		controller.dishWashingItem = dish;

		Dirt dirt = Make<Image> ("Dirt", dish.transform).gameObject.AddComponent<Dirt> ();
		dirt.plateDirts = Sprites ("PlateDirt", Constants.DISHWASHING_ITEM_TOTAL_DIRT_IMAGES [0]);
		dirt.cupDirts = Sprites ("CupDirt", Constants.DISHWASHING_ITEM_TOTAL_DIRT_IMAGES [1]);
		Make<ParticleSystem> ("Particles", dirt.transform);
		dish.dirt = dirt;

		Face face = Make<Face> ("Face", dish.transform);
		face.happyFace = new Sprite { name = "HappyFace" };
		face.smilingFace = new Sprite { name = "SmilingFace" };
		face.weepingFace = new Sprite { name = "WeepingFace" };
		face.laughingFace = new Sprite { name = "LaughingFace" };
		dirt.face = face;

		GameOverScreen gameOver = Make<GameOverScreen> ("GameOverScreen", t);
		// The screen waits 1500 above; its tween starts there, so playing it drops the screen to
		// its origin.
		gameOver.transform.localPosition = new Vector3 (0f, 1500f, 0f);
		gameOver.tweenAnimations = new TweenPosition[] { Move (gameOver.gameObject, new Vector3 (0f, 1500f, 0f), 0.5f) };
		gameOver.scoreLabel = Make<Text> ("ScoreLabel", gameOver.transform);
		gameOver.bestScoreLabel = Make<Text> ("BestScoreLabel", gameOver.transform);
		gameOver.playAgainButton = Button ("PlayAgainButton", gameOver.transform, screen.OnClickReplay);
		gameOver.paintingButton = Button ("GameOverPaintingButton", gameOver.transform, controller.OnClickPainting);
		gameOver.paintingButton.SetActive (false);
		Button ("DishWashingHomeButton", t, screen.OnClickHome);

		// The second entry is the TweenScale that Scale added to the tap text. The next line
		// relies on index 1, so swapping the order would start the blinking after the slide
		// instead.
		screen.tweenAnimations = new UITweener[] { Move (screen.gameObject, new Vector3 (1000f, 0f, 0f), 0.35f), Scale (tap.gameObject).GetComponent<TweenScale> () };
		EventDelegate.Set (screen.tweenAnimations [1].onFinished, () => screen.BlinkTapToPlay (tap.gameObject));
		return screen.gameObject;
	}

	// The girl: her five images with their sprites, and where she is dressed, a sparkle with its
	// sound for each and the side buttons of the grid.
	static Character Character (Transform parent, Transform[] sideButtons) {
		Character character = Make<Character> ("Character", parent);
		for (int i = 0; i < itemTypes.Length; i++) {
			// Lowercasing gives the field stem, so "Dress" fills dressSprite, dressParticleSystem
			// and dressGridButton, while itemArrays[i] names its sprite array.
			string key = itemTypes [i].ToLower ();
			Set (character, key + "Sprite", Make<Image> (itemTypes [i], character.transform));
			// The image count for type i comes from the same index of DRESSUP_ITEM_TOTAL_IMAGES,
			// so this array must follow itemTypes' order.
			Set (character, itemArrays [i], Sprites (itemTypes [i], Constants.DRESSUP_ITEM_TOTAL_IMAGES [i]));
			if (sideButtons != null) {
				ParticleSystem sparkle = Make<ParticleSystem> (itemTypes [i] + "Sparkle", character.transform);
				// Each sparkle's clip is named after it, e.g. DressSparkle.
				sparkle.gameObject.AddComponent<AudioSource> ().clip = Clip (itemTypes [i] + "Sparkle");
				Set (character, key + "ParticleSystem", sparkle);
				Set (character, key + "GridButton", sideButtons [i]);
			}
		}
		return character;
	}

	static GameObject Make (string name, Transform parent) {
		GameObject go = new GameObject (name);
		// A null parent leaves the object at the root.
		go.transform.SetParent (parent);
		return go;
	}

	static T Make<T> (string name, Transform parent) where T : Component {
		return Make (name, parent).AddComponent<T> ();
	}

	static GameObject Button (string name, Transform parent, Action onClick) {
		// A button is an Image with a Button on the same object, so it has a graphic that can be
		// clicked.
		GameObject button = Make<Image> (name, parent).gameObject;
		button.AddComponent<Button> ().onClick.AddListener (onClick);
		return button;
	}

	static Toggle Toggle (string name, Transform parent, Action onChange) {
		Toggle toggle = Make<Toggle> (name, parent);
		// isOn is set before the listener is added, so starting on runs nothing. The listener
		// ignores the new state and calls onChange with no argument.
		toggle.isOn = true;
		toggle.onValueChanged.AddListener (isOn => onChange ());
		return toggle;
	}

	// A tween as the scenes hold it: still until a script plays it.
	static TweenPosition Move (GameObject go, Vector3 from, float duration) {
		// to stays at zero, so a played tween ends at the parent's origin; callers that need
		// another end set to on the returned tween.
		TweenPosition tween = go.AddComponent<TweenPosition> ();
		tween.from = from;
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Returns the object, not the tween, so callers can chain AddComponent or fetch the tween with
	/// GetComponent.
	/// </summary>
	static GameObject Scale (GameObject go) {
		go.AddComponent<TweenScale> ().enabled = false;
		return go;
	}

	static GameObject Turn (GameObject go) {
		TweenRotation tween = go.AddComponent<TweenRotation> ();
		// from stays at zero, so one play turns the object through a full 360 degrees about z in
		// 0.3 seconds.
		tween.to = new Vector3 (0f, 0f, -360f);
		tween.duration = 0.3f;
		tween.enabled = false;
		return go;
	}

	static Sprite[] Sprites (string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			// Names start at 1, so Sprites("Cup", 3) gives Cup1, Cup2 and Cup3; a count of 0 gives
			// an empty array.
			sprites [i] = new Sprite { name = name + (i + 1) };
		}
		return sprites;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void Set (object target, string field, object value) {
		// Only public instance fields are found. A wrong name gives null and a
		// NullReferenceException, and a value of the wrong type makes SetValue throw
		// ArgumentException.
		target.GetType ().GetField (field).SetValue (target, value);
	}
}
