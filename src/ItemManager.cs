using System.Collections.Generic;

/// <summary>
/// Every item by id, for the pack to make the item that a merge gives.
/// </summary>
public class ItemManager : Singleton1<ItemManager>
{
    public Prop[] items;

    private Dictionary<int, Prop> itemById = new Dictionary<int, Prop>();

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        itemById.Clear();
        foreach (Prop item in items)
        {
            itemById[item.id] = item;
        }
    }

    public Prop GetItem(int id)
    {
        return itemById[id];
    }
}
