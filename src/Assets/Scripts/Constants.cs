/*
 * Shared static settings for both mini-games: dress-up item types with per-type arrays,
 * dish-washing types, counts and round length, and a helper that scales UI sizes by the screen's
 * aspect ratio relative to a 5:3 portrait baseline.
 */
using UnityEngine;

public static class Constants {

	public enum DressUpItemType {
		DRESS, EYES, GLASSES, HAIRS, SHOES
	}

	/// <summary>
	/// Per-type arrays are indexed by (int)DressUpItemType, so their order must match the enum and
	/// each needs five entries.
	/// </summary>
	public static int[] DRESSUP_ITEM_IMAGE_HEIGHTS = new int[] {316, 60, 60, 282, 159};

	public const int TOTAL_DRESSUP_ITEM_TYPES = 5;

	public static int[] DRESSUP_ITEM_TOTAL_IMAGES = new int[] {10, 6, 3, 7, 9};

	public static int[] GRID_SPACING = new int[] {0, 40, 80, 5, 10};

	public static float[] GRID_ITEM_LOCK_SCALE = new float[] {0.9f, 0.5f, 0.5f, 0.5f, 0.5f};

	/// <summary>
	/// Mutable shared state written by Character on each pick; starts as all zeros.
	/// </summary>
	public static int[] selectedDressUpImageIndices = new int[TOTAL_DRESSUP_ITEM_TYPES];

	public enum DishWashingItemType {
		PLATE, CUP
	}

	public const int TOTAL_DISH_WASHING_ITEM_TYPES = 2;

	public static int[] DISHWASHING_ITEM_TOTAL_IMAGES = new int[] {5, 3};

	public static int[] DISHWASHING_ITEM_TOTAL_DIRT_IMAGES = new int[] {3, 3};

	public const int DISHWASHING_GAME_TIME = 40;

	public const int DISHES_TO_UNLOCK_ITEM = 10;

	/// <summary>
	/// Example: a 1080×1920 portrait screen gives 1.778 / 1.667 ≈ 1.067; a 5:3 screen gives exactly
	/// 1.
	/// </summary>
	public static float getAdjustedScreenRatio() {

		float defaultRatio = 5f/3f;
		float screenRatio = (float)Screen.height / (float)Screen.width;

		return screenRatio / defaultRatio;
	}

	/// <summary>
	/// Both axes use the same factor, so the rectangle keeps its proportions.
	/// </summary>
	public static Vector2 getAdjustedScreenRect(Vector2 rect) {

		float screenRatio = getAdjustedScreenRatio ();

		rect.x = rect.x * screenRatio;
		rect.y = rect.y * screenRatio;

		return rect;
	}
}
