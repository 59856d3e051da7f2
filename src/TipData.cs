using UnityEngine;

/// <summary>
/// The tip groups by language: CN, CT, EN, JP, KR at indices 0 to 4.
/// </summary>
[System.Serializable]
public class TipDataAll
{
    public TipDataGrounp[] tipDataAll;
}

[System.Serializable]
public class TipDataGrounp
{
    public TipData[] tipDatas;
}

[System.Serializable]
public class TipData
{
    public int Level;
    public string tip;
    public Sprite sprite;
    public string strategy;
}

[System.Serializable]
public class LevelIconGrounp
{
}
