using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The items the player holds, as draggable entries under content.
/// </summary>
public class ItemPack : Singleton<ItemPack>
{
    public Transform content;

    /// <summary>
    /// The entry dropped on a prop, while the prop's PlayAction runs.
    /// </summary>
    [HideInInspector]
    public Prop usingProp;

    private List<Prop> props = new List<Prop>();

    public void PutIn(Prop prop)
    {
        GameObject go = new GameObject(prop.name);
        go.transform.SetParent(content, false);
        go.AddComponent<Image>().sprite = prop.GetSprite();
        Prop entry = go.AddComponent<Prop>();
        entry.id = prop.id;
        props.Add(entry);
    }

    public bool IsIn(Prop prop)
    {
        return prop != null && props.Contains(prop);
    }

    /// <summary>
    /// Takes the item in use out of the pack.
    /// </summary>
    public void TakeAway()
    {
        if (usingProp == null)
        {
            return;
        }
        Remove(usingProp);
        usingProp = null;
    }

    /// <summary>
    /// Two entries that the merge table pairs become the item it names; others stay as they are.
    /// </summary>
    public void Merge(Prop dragged, Prop target)
    {
        if (!IsIn(dragged) || !IsIn(target) || dragged == target)
        {
            return;
        }
        int mergeId = Singleton1<GameManager>.Instance.MergeResult(dragged.id, target.id);
        if (mergeId == 0)
        {
            return;
        }
        Remove(dragged);
        Remove(target);
        PutIn(Singleton1<ItemManager>.Instance.GetItem(mergeId));
    }

    public void Clear()
    {
        foreach (Prop prop in props.ToArray())
        {
            Remove(prop);
        }
    }

    private void Remove(Prop prop)
    {
        props.Remove(prop);
        Destroy(prop.gameObject);
    }
}
