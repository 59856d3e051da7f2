using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A prop of a level. Its Button handlers and the items dropped on it play the level's sequences
/// and end it through UIGameManager.
/// </summary>
public class BaseProp : MonoBehaviour, IDropHandler
{
    // Ids that ConstainIdOnce has taken on this prop.
    private List<int> takenIds = new List<int>();

    protected virtual void Start()
    {
    }

    /// <summary>
    /// An item dragged out of the pack onto this prop becomes the item in use while PlayAction
    /// runs.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        Prop prop = eventData.pointerDrag.GetComponent<Prop>();
        if (!Singleton1<UIGameManager>.Instance.isGameStart || !ItemPack.Instance.IsIn(prop))
        {
            return;
        }
        ItemPack.Instance.usingProp = prop;
        PlayAction();
        ItemPack.Instance.usingProp = null;
    }

    public virtual void PlayAction()
    {
    }

    /// <summary>
    /// The first time this prop gets that item: the item is taken and the action runs.
    /// </summary>
    protected void ConstainIdOnce(int id, Action action)
    {
        if (!IsUsing(id) || takenIds.Contains(id))
        {
            return;
        }
        takenIds.Add(id);
        TakeAway();
        action();
    }

    /// <summary>
    /// The item is taken and play stops for the action, an ending.
    /// </summary>
    protected void ConstainIdOver(int id, Action action)
    {
        if (!IsUsing(id))
        {
            return;
        }
        TakeAway();
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        action();
    }

    /// <summary>
    /// The action runs at each such drop and takes the item with TakeAway when it accepts it.
    /// </summary>
    protected void ConstainIdRepeat(int id, Action action)
    {
        if (IsUsing(id))
        {
            action();
        }
    }

    private bool IsUsing(int id)
    {
        Prop prop = ItemPack.Instance.usingProp;
        return prop != null && prop.id == id;
    }

    protected void TakeAway()
    {
        ItemPack.Instance.TakeAway();
    }

    public GameObject GetObj(string name)
    {
        return Singleton1<UIGameManager>.Instance.scene.GetObj(name);
    }

    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    public void OpenImage(GameObject obj)
    {
        obj.GetComponent<Image>().enabled = true;
    }

    public void CloseImage(GameObject obj)
    {
        obj.GetComponent<Image>().enabled = false;
    }

    public void OpenImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = true;
    }

    public void CloseImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = false;
    }

    public void FadeOpen(string name, Action callBack = null, float time = 0.5f)
    {
        FadeOpen(GetObj(name), callBack, time);
    }

    /// <summary>
    /// Activates the object and fades its Image in, then runs the callback.
    /// </summary>
    public void FadeOpen(GameObject obj, Action callBack = null, float time = 0.5f)
    {
        obj.SetActive(true);
        Image image = obj.GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        image.DOFade(1, time).OnComplete(() => callBack?.Invoke());
    }

    public void FadeClose(string name, Action callBack = null, float time = 0.5f)
    {
        FadeClose(GetObj(name), callBack, time);
    }

    /// <summary>
    /// Fades the Image out and deactivates the object, its Image opaque again for a later open,
    /// then runs the callback.
    /// </summary>
    public void FadeClose(GameObject obj, Action callBack = null, float time = 0.5f)
    {
        Image image = obj.GetComponent<Image>();
        image.DOFade(0, time).OnComplete(() =>
        {
            obj.SetActive(false);
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
            callBack?.Invoke();
        });
    }

    public Coroutine StartDelety(float time, Action action)
    {
        return StartCoroutine(Delety(time, action));
    }

    /// <summary>
    /// The delay runs on runner, so only runner can stop it.
    /// </summary>
    public Coroutine StartDelety(MonoBehaviour runner, float time, Action action)
    {
        return runner.StartCoroutine(Delety(time, action));
    }

    private IEnumerator Delety(float time, Action action)
    {
        yield return new WaitForSeconds(time);
        action();
    }

    public void GameOver(string name)
    {
        Singleton1<UIGameManager>.Instance.GameOver(name);
    }

    public void GameCompelete(string name)
    {
        Singleton1<UIGameManager>.Instance.GameCompelete(name);
    }
}
