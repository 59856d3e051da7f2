/*
 * Builds scenes for levels 1 and 3 to 8 and plays each to an ending. Levels passes spec strings to
 * Scenes.Level and wires any fields a component needs from the same scene. Each LevelsATests test
 * builds its scene first, then calls Play, which unlocks every level and starts the chosen one.
 * Moves are then made with taps and drops, time is run, and the result is read from Ending, which
 * is "success " or "fail " followed by the shown ending text.
 */
using UnityEngine;
using Xunit;

public static partial class Levels
{
    public static Scene Level1()
    {
        Scene s = Scenes.Level(1, "LArea:Light", "RArea:Light", "-LFire", "-RFire", "-DoorOpen", "-Xuan", "XiaoFenZhan",
            "XiaoZi", "-XiaoFenJing", "-XiaoZiJiing", "ShuZhi:ShuZhi.TakeShuZhi=103", "Tutorial:Tutorial", "-Step1", "-Step2",
            "Hand");
        // The tutorial takes Step1 and Step2 in that order, plus the hand, all from this scene.
        // The level 1 test walks through them in that order.
        Tutorial tutorial = s.GetObj("Tutorial").GetComponent<Tutorial>();
        tutorial.steps = new[] { s.GetObj("Step1"), s.GetObj("Step2") };
        tutorial.hand = s.GetObj("Hand");
        return s;
    }

    public static Scene Level3() => Scenes.Level(3, "KeZhan:KeZhan.ActionS3", "Npc:Npc.ActionS3", "Jing:Jing", "XiaoLan",
        "XiaoFenZhan", "-XiaoFenZhanNo", "-XiaoFenZhanBack", "-XiaoFenZhanNoBack", "-XiaoFenZhanGanGa", "-XiaoFenZhanNoGanGa",
        "-XiaoFenZhanGanGa2", "-XiaoFenZhanNoGanGa2", "-XiaoEr", "-NpcCry", "-ShenMiHe", "-ShenMiKanYue", "-YIn3", "-Jin2",
        "YinZi=106", "Jiu=153");

    public static Scene Level4() => Scenes.Level(4, "Npc:Npc.ActionS4", "XiaoZi:XiaoZi.ActionS4", "-FanNpcAngry", "XiaoFenZhan",
        "-XiaoFenZhanGanGa", "XiaoFenZhanEnd", "-XiaoFenSmile", "-Wen", "-XiaoFenZhanJing", "XiaoZongZhan", "-XiaoZongDang",
        "-XiaoZiZhanTeng");

    public static Scene Level5() => Scenes.Level(5, "MiaoZhun1:MiaoZhun.ActionS5", "MiaoZhun2:MiaoZhun.ActionS5",
        "MiaoZhun3:MiaoZhun.ActionS5", "Npc:LiuMang", "-LNpc:LiuMang", "-RNpc:LiuMang", "XiaoZi", "-XiaoZiDuo", "-XiaoZiDuo2",
        "-Stone", "-NpcFire", "NpcFire2", "-NpcCut", "XiaoZong", "-XiaoZongDown", "-XiaoZiZhuan1", "-XiaoZiZhuan2",
        "-XiaoZiHui", "-XiaoZiDown", "-Wen1", "-Wen2", "-NpcCut2", "-DaJi", "-NpcDown", "-XiaoZongReng", "-RengZhuan",
        "MuBan=107");

    public static Scene Level6() => Scenes.Level(6, "MuZhuang:MuZhuang.Action", "ShowApple:ShowApple.Action",
        "-BeerEat:Beer.Action", "-Beer", "BeerEnd", "Wei", "-Apple1", "-AppleLot", "Apple=109", "Apples=110", "XiaoZong",
        "-XiaoZongWalk", "-XiaoZongWalk2", "XiaoZongWalkEnd", "-XiaoZong2", "XiaoFen", "-XiaoFenWalk", "-XiaoFenWalk2",
        "-XiaoFen2", "XiaoZi", "-XiaoZiWalk", "-XiaoZiWalk2", "-XiaoZi2", "-XiaoZiDiao", "-XiaoZiDiao2", "XiaoZiDiaoEnd",
        "-XiaoZiHand", "XiaoZiHandEnd", "-WaterFlower", "-MuXiao", "-MuDa", "-MuHuai", "-BeerStand");

    public static Scene Level7() => Scenes.Level(7, "XiaoZi:XiaoZi", "LiuMang:LiuMang.ActionS7", "-XiaoZiTakeJian",
        "-XiaoFenTakeXiangJi", "-Phone", "-Phone1", "-Phone2", "LiuMangEnd", "-Shan", "-XiaoZiJuJian", "-LiuMangDang",
        "-LiuMangJing", "-Hei", "HeiEnd", "-Black", "XiaoZong", "NanEr", "Windos", "-WindosOpen", "Door", "-DoorOpen",
        "-LaoTou", "-XiaoZiDown", "-LiuMangCut", "XiaoFen", "-XiaoFenGanGa", "-XiaoZongGanGa", "-XiaoZiQuan",
        "-LiuMangDangQuan", "Jian=112");

    public static Scene Level8()
    {
        Scene s = Scenes.Level(8, "Zhong:Zhong", "Zhen", "NanEr:NanEr", "XiaoFen:XiaoFen", "-XiaoFenShuZhi:XiaoFen",
            "-XiaoFenJian:XiaoFen", "~ShuZhi:ShuZhi.TakeShuZhi=115", "ShuZhiEnd", "Stone=108", "MuJian=116", "Book=117",
            "-NanErTou", "-Stone2", "-Black", "XiaoZi", "-XiaoZiDao", "-XiaoFenDao", "LiuMang", "-LiuMangAngry", "-XiaoFenFu",
            "-Miji", "-ShuZhiTe", "-JianTe", "-LiuMangHei", "LiuMangHeiEnd", "-JianTou", "JianTouEnd", "-Black2",
            "-XiaoLanDang", "-CG1");
        // Zhong needs Zhen from the same scene.
        s.GetObj("Zhong").GetComponent<Zhong>().zhen = s.GetObj("Zhen");
        return s;
    }
}

public class LevelsATests : GameTest
{
    /// <summary>
    /// Looks names up in UI.scene, which is the scene Play started, not the one returned by the
    /// builder.
    /// </summary>
    private static GameObject Obj(string name) => UI.scene.GetObj(name);

    private static void Give(string item, int id, string on)
    {
        // Tapping first picks the item up. The drop is then asserted, so a refused drop fails
        // right here.
        Scenes.Tap(item);
        Assert.True(Scenes.Drop(id, on));
    }

    [Fact]
    public void Level1_BranchLightsBothLampsAndFinishesTheTutorial()
    {
        Levels.Level1();
        Play(1);
        // Tapping ShuZhi moves the tutorial to Step2. Two drops on LArea are accepted with the
        // game still running. After the drop on RArea, 1.8 s bring success, hide the hand and save
        // QBTutorial as 1.
        Assert.True(Obj("Step1").activeSelf);
        Scenes.Tap("ShuZhi");
        Assert.True(Obj("Step2").activeSelf);
        Assert.True(Scenes.Drop(103, "LArea"));
        Assert.True(Scenes.Drop(103, "LArea"));
        Assert.True(UI.isGameStart);
        Assert.True(Scenes.Drop(103, "RArea"));
        Engine.Run(1.8f);
        Assert.Equal("success 穿越", Ending);
        Assert.False(Obj("Hand").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("QBTutorial"));
    }

    [Fact]
    public void Level2_NecklaceDressesTheNpc()
    {
        Play(2);
        Give("XiangLian", 104, "Npc");
        Engine.Run(2.1f);
        Assert.Equal("success 古装", Ending);
    }

    [Fact]
    public void Level3_SilverPaysTheInnAfterXiaoLanLeaves()
    {
        Levels.Level3();
        Play(3);
        // XiaoLan must be gone within 1.1 s, before the silver reaches the inn.
        Engine.Run(1.1f);
        Assert.False(Obj("XiaoLan").activeSelf);
        Give("YinZi", 106, "KeZhan");
        Engine.Run(1.1f);
        Assert.Equal("success ", Ending);
    }

    [Fact]
    public void Level4_TappingXiaoZiWins()
    {
        Levels.Level4();
        Play(4);
        Scenes.Tap("XiaoZi");
        Engine.Run(3.1f);
        Assert.Equal("success ", Ending);
    }

    [Fact]
    public void Level5_FirstAimTurnsTheNpcAndTheBoardOnLNpcWins()
    {
        Levels.Level5();
        Play(5);
        // The 2 s after the first aim let the scene settle before the board is given to LNpc.
        Scenes.Tap("MiaoZhun1");
        Engine.Run(2);
        Give("MuBan", 107, "LNpc");
        Engine.Run(3.4f);
        Assert.Equal("success 失忆", Ending);
    }

    [Fact]
    public void Level6_RiverPlaysAndAppleLotLetsAllCross()
    {
        Levels.Level6();
        Play(6);
        // Starting level 6 puts the "HeLiu" clip on the second music source.
        Assert.Equal("HeLiu", SoundManager.Instance.bgm2.clip.name);
        Give("Apples", 110, "ShowApple");
        // The apples are given, then ShowApple is tapped, and after 0.8 s the test taps BeerEat.
        Scenes.Tap("ShowApple");
        Engine.Run(0.8f);
        Scenes.Tap("BeerEat");
        Engine.Run(4.6f);
        Assert.Equal("success 过河", Ending);
    }

    [Fact]
    public void Level7_SwordAndCameraFlashLiuMang()
    {
        Levels.Level7();
        Play(7);
        Give("Jian", 112, "XiaoZi");
        // No script hands XiaoFen the camera: the level's own events would.
        Obj("XiaoFenTakeXiangJi").SetActive(true);
        Scenes.Tap("LiuMang");
        Engine.Run(5.6f);
        Assert.Equal("success 闪光弹", Ending);
    }

    [Fact]
    public void Level8_WoodenSwordThenManualEscapes()
    {
        Levels.Level8();
        Play(8);
        // The wooden sword goes to XiaoFen first, and only then can the book be dropped on
        // XiaoFenJian.
        Give("MuJian", 116, "XiaoFen");
        Give("Book", 117, "XiaoFenJian");
        Engine.Run(4.3f);
        Assert.Equal("success 逃离", Ending);
    }
}
