/// <summary>
/// The merge table: two item ids in idGrounp make the item mergeId.
/// </summary>
[System.Serializable]
public class MergeItemGrounp
{
    public MergeItemData[] mergeItemDatas;
}

[System.Serializable]
public class MergeItemData
{
    public int[] idGrounp;
    public int mergeId;
}
