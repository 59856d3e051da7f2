using UnityEngine;

[System.Serializable]
public enum SoundType
{
    /// <summary>
    /// Unity stores these by their implicit number, so reordering changes saved choices.
    /// </summary>
    playButton,
    CloseWindows,
    GameOver,
    GameCompelter,
    bgm,//背景音乐
    S24,
    ChuanSong,//传送
    KaiQiang,
    HuiJian,
    SenLin,
    HeLiu,//河流
    DaoDi,//倒地
    JianZhong,//剑中
    JianFly,//飞剑
    BeiXi,
    HeiYing,//黑影
}
