/*
 * Builds the scrolling dress-up picker: it fills a grid with one button per sprite of the chosen
 * category, sizes the grid to fit, and sends clicks to the character. Awake schedules the first
 * grid two seconds later, after Start has created the items list that createGrid appends to.
 * Category buttons go through OnClickGridSideItem into createGrid, which gets sprites and a voice
 * clip from GetDressUpSprites. Lock state lives in PlayerPrefs under keys made of the category
 * name and item index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GridManager : MonoBehaviour {

    public DressUpItem GridItemPrefab;
    private GridLayoutGroup grid;
    public Character character;
    public ScrollRect scrollRect;
    public Sprite[] dresses;
    public Sprite[] shoes;
    public Sprite[] glasses;
    public Sprite[] eyes;
    public Sprite[] hairs;

    List<DressUpItem> items;

    public static GridManager Instance;
    private Constants.DressUpItemType currentItemType;
    private DressUpItem dressupToUnlock;

    void Awake()
    {
        grid = GetComponent<GridLayoutGroup>();
        // The delay means createGrid first runs after Start, so items is no longer null when it is
        // used.
        Invoke("createStartingGrid", 2.0f);
        Instance = this;
    }

	// Use this for initialization
	void Start () 
    {
        items = new List<DressUpItem>();
	}

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    public void createStartingGrid()
    {
        // Set to a different category first so the early return in createGrid does not skip
        // building the EYES grid.
        currentItemType = Constants.DressUpItemType.HAIRS;
        createGrid(Constants.DressUpItemType.EYES);
    }

    public void createGrid(Constants.DressUpItemType itemType, bool isForcefully= false)
    {
        // Choosing the category already shown does nothing, not even the voice clip; isForcefully
        // rebuilds it anyway.
        if (itemType == currentItemType && !isForcefully)
            return;

        currentItemType = itemType;
        int itemTypeIndex = (int)itemType;
        Transform gridTransform = grid.transform;

        // Destroy is deferred until the end of the frame, so removing children while enumerating
        // the transform does not disturb the loop.
        foreach (Transform child in gridTransform)// destroying previously created items
        {
            Destroy(child.gameObject);
        }


        Sprite[] currentSprites = GetDressUpSprites(itemType, isForcefully);
        // Cell height and row spacing are looked up per category, using the enum's integer value
        // as the index into the Constants arrays.
        int cellHeight = Constants.DRESSUP_ITEM_IMAGE_HEIGHTS[itemTypeIndex];
        grid.cellSize = new Vector2(150, cellHeight);
        int gridSpacing = Constants.GRID_SPACING[itemTypeIndex];
        grid.spacing = new Vector2(0, gridSpacing);
        int i = 0;
        foreach (Sprite sprite in currentSprites)
        {
            DressUpItem dressUpItem = Instantiate(GridItemPrefab);
            dressUpItem.itemIndex = i;
            dressUpItem.itemType = itemType;
            dressUpItem.GetComponent<Image>().sprite = sprite;

            // Items 0 to 2 skip the PlayerPrefs lookup entirely; only later indexes are checked.
            if (i > 2 && isDressUpTypeLocked(itemType, dressUpItem.itemIndex))
            {
                Transform lockTransform = dressUpItem.transform.Find("lock");
                lockTransform.gameObject.SetActive(false);
                lockTransform.localScale = new Vector2(Constants.GRID_ITEM_LOCK_SCALE[itemTypeIndex], Constants.GRID_ITEM_LOCK_SCALE[itemTypeIndex]);
                dressUpItem.isLocked = false;
            }
            

            items.Add(dressUpItem);
            Transform itemTransform = dressUpItem.transform;
            // SetParent keeps the world transform by default, which alters local scale and z, so
            // both are reset afterwards.
            itemTransform.SetParent(grid.transform);
            itemTransform.localScale = Vector3.one;
            Vector3 position = itemTransform.localPosition;
            position.z = 0;
            itemTransform.localPosition = position;
            // dressUpItem is declared inside the loop, so each listener captures its own item.
            itemTransform.GetComponent<Button>().onClick.AddListener(() => OnClickGridItem(dressUpItem.gameObject));

            i++;
        }
        RectTransform gridRect = grid.GetComponent<RectTransform>();
        
        // Height covers i cells plus i-1 gaps: 5 items with 200-pixel cells and spacing 10 give
        // 1000 + 40 = 1040.
        gridRect.sizeDelta = new Vector2(150, i * cellHeight + gridSpacing * (i - 1));
        scrollRect.horizontalNormalizedPosition = 1f;
        // A downward velocity of 3500 sets the new list scrolling as soon as it is built.
        scrollRect.velocity = new Vector2(0, -1f) * 3500f;
    }

    public void OnClickGridSideItem(string name)
    {
        SoundController.PlayTapFX();
        // Button names map to categories; an unknown name plays only the tap sound.
        if(name == "DressButton")
        {
            createGrid(Constants.DressUpItemType.DRESS);
        }
        else if (name == "EyesButton")
        {
            createGrid(Constants.DressUpItemType.EYES);
        }
        else if (name == "GlassesButton")
        {
            createGrid(Constants.DressUpItemType.GLASSES);
        }
        else if (name == "HairsButton")
        {
            createGrid(Constants.DressUpItemType.HAIRS);
        }
        else if (name == "ShoesButton")
        {
            createGrid(Constants.DressUpItemType.SHOES);
        }
    }

    public void OnClickGridItem(GameObject gameobject)
    {
        DressUpItem dressUpItem = gameobject.GetComponent<DressUpItem>();
        dressUpItem.isLocked = false;
        character.changeDressUpItem(dressUpItem);
    }

    public Sprite[] GetDressUpSprites(Constants.DressUpItemType item, bool isForcefully)
    {
        Sprite[] dressUpItems = null;
        // The jewellery line is the fallback clip, kept for GLASSES and any unlisted type; an
        // unlisted type also returns null sprites.
        AudioClip clip = SoundController.SharedController().MyJewlery;
        switch (item)
        {
            case Constants.DressUpItemType.DRESS:
                dressUpItems = dresses;
                clip = SoundController.SharedController().ChooseADress;
                break;
            case Constants.DressUpItemType.EYES:
                dressUpItems = eyes;
                clip = SoundController.SharedController().ColorOfMyEyes;
                break;
            case Constants.DressUpItemType.GLASSES:
                dressUpItems = glasses;
                break;
            case Constants.DressUpItemType.HAIRS:
                dressUpItems = hairs;
                clip = SoundController.SharedController().HowMyHairLooking;
                break;
            case Constants.DressUpItemType.SHOES:
                dressUpItems = shoes;
                clip = SoundController.SharedController().IWantToWearNiceShoes;
                break;
            default:
                break;
        }
        // Forced rebuilds stay silent, so the category's voice line plays only on an unforced
        // switch.
        if(!isForcefully)
            SoundController.PlayFX(clip);
        return dressUpItems;
    }

    public bool isDressUpTypeLocked(Constants.DressUpItemType itemType, int index)
    {
        // Keys join the category name and index, so EYES and 3 give EYES3; a missing key reads as
        // 1, so every item counts as locked until unlocked.
        return PlayerPrefs.GetInt(itemType.ToString() + index.ToString(), 1)==1;
    }

    public void unlockDressupItemType(Constants.DressUpItemType itemType, int index)
    {
        // Writing 0 under the same key makes isDressUpTypeLocked return false from then on.
        PlayerPrefs.SetInt(itemType.ToString()+index.ToString(), 0);
    }
}
