/*
 * Holds one selectable item's type, sprite index and lock flag.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Image))]
public class DressUpItem : MonoBehaviour {

	public int itemIndex;
	public Constants.DressUpItemType itemType;
	public bool isLocked;

}
