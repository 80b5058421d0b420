/*
 * Popup that shows an unlockable item's sprite with a scale-in tween and closes with the reverse
 * tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockItemDialgoue : MonoBehaviour {

    public Image itemSprite;
    TweenScale tweenScale;
    static UnlockItemDialgoue SharedInstance;
    void Awake()
    {
        SharedInstance = this;
        tweenScale = GetComponent<TweenScale>();
        // After caching the tween it deactivates itself; show reaches it through the static
        // instance even while inactive.
        gameObject.SetActive(false);
    }

    public static void show(Sprite sprite)
    {
        SoundController.PlayFX(SoundController.SharedController().AppearSound);
        SharedInstance.gameObject.SetActive(true);
        // Moving to last sibling draws the popup above the other UI.
        SharedInstance.transform.SetAsLastSibling();
        SharedInstance.itemSprite.sprite = sprite;
        SharedInstance.itemSprite.SetNativeSize();
        SharedInstance.tweenScale.PlayForward();
    }

    public void OnClickWatchAVideoAd()
    {
        CloseSelf();
    }

    public void CloseSelf()
    {
        SoundController.PlayFX(SoundController.SharedController().DisappearSound);
        SharedInstance.tweenScale.PlayReverse();
        // EventDelegate.Set replaces earlier handlers, and oneShot removes this one after it runs,
        // so the next forward play does not hide the popup.
        EventDelegate.Set(SharedInstance.tweenScale.onFinished, () => {
            gameObject.SetActive(false);
        }).oneShot = true;
    }
}
