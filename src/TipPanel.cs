/*
 * Click-to-dismiss panel that hides itself on Start; a click runs the registered callback once,
 * clears it, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class TipPanel : MonoBehaviour, IPointerClickHandler {
    public Image itemImage;

    private System.Action mBackCall;

    void Start()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Overwrites any earlier callback, so only the latest one runs.
    /// </summary>
    public void RegistAction(System.Action action) {
        mBackCall = action;
    }

    public void ChangeItemImage(Sprite itemSprite)
    {
        itemImage.sprite = itemSprite;
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (mBackCall != null) {
            mBackCall();
            mBackCall = null;
        }

        this.gameObject.SetActive(false);
    }
}
