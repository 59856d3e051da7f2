using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// An item: its id and its picture, the Image beside it. In the scene its Button takes it into
/// the pack; in the pack it is dragged onto a prop, or onto another item to merge the two.
/// </summary>
public class Prop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
{
    public int id;

    private Vector3 slot;

    public void PutIn()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton1<ItemPack>.Instance.PutIn(this);
        gameObject.SetActive(false);
    }

    public Sprite GetSprite()
    {
        return GetComponent<Image>().sprite;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        slot = transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.localPosition = slot;
    }

    public void OnDrop(PointerEventData eventData)
    {
        Singleton1<ItemPack>.Instance.Merge(eventData.pointerDrag.GetComponent<Prop>(), this);
    }
}
