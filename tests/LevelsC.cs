/*
 * Builds scenes for levels 17 to 25 and plays each to an ending. Levels.Give puts items straight
 * into the pack, for ids that no object in the scene carries. Each LevelsCTests test builds its
 * scene, starts it with Play, and acts through taps, drops and Engine.Tap on UI buttons. It also
 * checks the PlayerPrefs flag S23, which level 20 sets and levels 23 and 24 read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static partial class Levels
{
    public static Scene Level17() => Scenes.Level(17, "LiuMang:LiuMang.ActionS17", "XiaoFen", "-XiaoFenAngry", "-LiuMangAngry",
        "-XiaoFenDown", "-LiuMangHui");

    public static Scene Level18() => Scenes.Level(18, "Mask:MaskChange", "LiuMang:LiuMang.ActionS18", "ShuZhi=140", "Phone=113",
        "XiaoFen:XiaoFen", "XiaoZong:XiaoZong", "-XiaoFenJu", "-XiaoFenBang", "-XiaoFenBang2", "-XiaoFenHui", "-XiaoFen2",
        "-XiaoFenDown", "-Tan", "-LiuMang2", "-LiuMangHui", "-LiuMangAngry", "-Hei", "HeiEnd", "-XiaoZongJu", "-XiaoZongBang",
        "-XiaoZongBang2", "-XiaoZongBangHui", "-XiaoZongDown", "-XiaoZongDown2");

    public static Scene Level19() => Scenes.Level(19, "Dog:Dog.ActionS19", "-DogRun", "DogRunEnd", "Bone", "~Bone2=142",
        "Door:Door.ActionS19", "SuoClose", "-SuoOpen", "XiaoFen", "-XiaoFenBack", "-DoorOpen", "XiaoZi", "-XiaoZiBack",
        "XiaoZong", "-XiaoZongBack", "Ji:Ji.ActionS19", "-XiaoFenZhua", "-Egg=141", "-JiRun", "JiRunEnd", "-XiaoFenZhua2",
        "-JiCry", "-Fo", "-FoNv", "-Dian", "-XiaoFenZhua2Jiao");

    public static Scene Level20()
    {
        Scene s = Scenes.Level(20, "XiaoFen", "XiaoZi", "XiaoZong", "Box:Box", "-Ye2", "LongZiFront", "-XiaoFenHappy",
            "-NvZhuBao", "BoneArea:BoneArea", "-Bone", "-Key=129", "ShiZi", "ShiZiEnd", "DangBan:DangBan", "-XiaoFenReng",
            "-Biao", "-TopBad", "Door1Area:DoorLie", "Door2Area:DoorLie", "Door3Area:DoorLie", "Door4Area:DoorLie", "-Door1",
            "-Door2", "-Door3", "-Door4", "Door", "LeftBg", "-LeftBg2", "-DoorOpen", "-Xuan", "-XiaoFenBack", "-XiaoZiBack",
            "FireDui:FireDui", "-XiaoFenTake", "-Fire3", "-XiaoZiGanGa", "-XiaoFenCry", "-XiaoFenTake2", "-Light2", "-XiaoFen3",
            "-XiaoZiRed", "HuoBa:HuoBa", "Bing", "-ShuiDi", "-ShuiDi2", "ShuiDi2End", "-ShuiDi3", "ZhongZi", "-Hua",
            "LaoShuHole:LaoShuHole.Action", "-~Apple=109", "Suo:Suo", "-SuoOpen", "-XiaoFenTakeDao", "-Dian", "-XiaoFenJiao2",
            "AppleArea:Ying", "BananaArea:Ying", "LuArea:Ying", "Fo", "-FoNu", "-Banana2", "-Banana3", "-Apple2", "-Apple3",
            "-Xiang", "-XiaoFenDian", "-XiaoZongGanGa", "-XiaoZi2", "-XiaoZi3", "-XiaoZiFu", "-XiaoZiBao", "-XiaoZonSmile",
            "XiaoHai:XiaoHai", "-XiaoErJiTUi", "-Bone3", "-Bone4", "-Ji3", "-Ji4", "-XiaoFenDi", "-XiaoECry", "-XiaoFenGanGa",
            "-XiaoZonGanGa");
        // XiaoHai gets a Prop with id 148 after the build.
        s.GetObj("XiaoHai").AddComponent<Prop>().id = 148;
        return s;
    }

    public static Scene Level21() => Scenes.Level(21, "Cat:Cat.ActionS21", "XiaoFen", "XiaoZi", "XiaoZong", "-XiaoFenShen",
        "-CatZha", "-XiaoFenGanGa", "-CaEat", "-Bone2=142", "-CatJump", "DoorGod:DoorGod.ActionS21=150", "-RMen2",
        "-XiaoFenBack", "-RMenA", "-XiaoFenShao", "-XiaoFenBackJiao", "-XiaoZiGanGa", "-XiaoZongGanGa", "Door:Door.ActionS21",
        "LMen", "-DoorOpen", "-XiaoZongBack", "-XiaoZongPhone", "Suo:Suo", "-SuoOpen", "-XiaoFenTakeDao", "-Dian",
        "-XiaoFenJiao2");

    public static Scene Level22() => Scenes.Level(22, "Jing:Jing.ActionS22", "Snake:Snake.ActionS22", "XiaoFen", "-XiaoFen2",
        "-ZhenZiSHou", "-XiaoFenJingHuang", "-XiaoFen2Down", "-XiaoFen2Shen", "-XiaoFen2Shen2", "-Sanke", "-Jin2");

    public static Scene Level23() => Scenes.Level(23, "Door:Door.ActionS23", "XiaoFen", "XiaoZi", "-XiaoFenBack2", "-XiaoZiBack2");

    public static Scene Level24() => Scenes.Level(24, "LeftBg", "-LeftBg2", "Left1", "-Left2", "Btn:Btn.ActionS24", "-Btn2", "Tv",
        "TvEnd", "~Kuang:Kuang.ActionS24", "-Kuang2", "HuaJuan:HuaJuan.ActionS24", "-HuaJuan2");

    public static Scene Level25()
    {
        Scene s = Scenes.Level(25, "XiaoHuang", "WeakMen", "MuscleMen", "Teacher", "XiaoHuangRunEnd", "-XiaoHuangRun",
            "-WeakMenRun", "-MuscleMenRun", "-TeacherRun");
        // Over gets the scene's own object list.
        s.gameObject.AddComponent<Over>().gameObjects = s.gameObjects;
        return s;
    }

    /// <summary>Puts items with these ids into the pack.</summary>
    public static void Give(params int[] ids)
    {
        // Each id gets a new object with an Image and a Prop carrying that id, and it goes into
        // the pack through PutIn, with no tap in the scene. Duplicate ids make separate objects.
        foreach (int id in ids)
        {
            GameObject go = new GameObject("Item" + id);
            go.AddComponent<Image>();
            go.AddComponent<Prop>().id = id;
            ItemPack.Instance.PutIn(go.GetComponent<Prop>());
        }
    }
}

public class LevelsCTests : GameTest
{
    [Fact]
    public void Level17_TappingLiuMangIsPlayingToACow()
    {
        Levels.Level17();
        Play(17);
        Scenes.Tap("LiuMang");
        Engine.Run(2.1f);
        Assert.Equal("fail 对牛弹琴", Ending);
    }

    [Fact]
    public void Level18_PhoneLiftsTheMaskOnTheRightAndTheStickWins()
    {
        Levels.Level18();
        Play(18);
        Scenes.Tap("ShuZhi");
        Scenes.Tap("Phone");
        // The phone goes to XiaoZong and the stick to XiaoFen. One second after the right button,
        // the mask is gone, and tapping LiuMang then wins.
        Assert.True(Scenes.Drop(113, "XiaoZong"));
        Assert.True(Scenes.Drop(140, "XiaoFen"));
        Engine.Tap(UI.rightBtn);
        Engine.Run(1);
        Assert.False(UI.scene.GetObj("Mask").activeSelf);
        Scenes.Tap("LiuMang");
        Engine.Run(3);
        Assert.Equal("success ", Ending);
    }

    [Fact]
    public void Level19_KeyOpensTheTempleDoor()
    {
        Levels.Level19();
        Play(19);
        // No object in this scene carries 128, so the key goes straight into the pack.
        Levels.Give(128);
        Assert.True(Scenes.Drop(128, "Door"));
        // Max level is set to 19 so the check below can show that winning raises it to 20.
        Game.currenMaxLevel = 19;
        Scenes.Tap("Door");
        Scenes.Tap("Door");
        Engine.Run(4);
        Assert.Equal("success 拜佛", Ending);
        Assert.Equal(20, Game.currenMaxLevel);
    }

    [Fact]
    public void Level20_FourPiecesOnTheDoorsReturnAndSetS23()
    {
        Levels.Level20();
        Play(20);
        // Pieces 158 to 161 go to Door1Area to Door4Area in order; for example, i of 2 drops 160
        // on Door3Area. The win stores S23 as 1.
        Levels.Give(158, 159, 160, 161);
        for (int i = 0; i < 4; i++)
        {
            Assert.True(Scenes.Drop(158 + i, "Door" + (i + 1) + "Area"));
        }
        Engine.Run(4);
        Assert.Equal("success 回归", Ending);
        Assert.Equal(1, PlayerPrefs.GetInt("S23"));
        // On a replay, 146 dropped on BananaArea is accepted and leaves the pack empty.
        Play(20);
        Levels.Give(146);
        Assert.True(Scenes.Drop(146, "BananaArea"));
        Assert.Empty(Pack);
    }

    [Fact]
    public void Level21_KeyOnTheLockThenTheDoorParts()
    {
        Levels.Level21();
        Play(21);
        Levels.Give(128);
        Assert.True(Scenes.Drop(128, "Suo"));
        Scenes.Tap("Door");
        Engine.Run(4);
        Assert.Equal("success 分别", Ending);
    }

    [Fact]
    public void Level22_TappingTheSnakeBites()
    {
        Levels.Level22();
        Play(22);
        Scenes.Tap("Snake");
        Engine.Run(1.1f);
        Assert.Equal("fail 毒蛇", Ending);
    }

    [Fact]
    public void Level23_DoorStaysAndClearsS23()
    {
        Levels.Level23();
        // S23 is set before Play, since the level reads it when it starts. Reading it back with a
        // default of 1 gives 0, so the win stores 0 rather than leaving the key absent.
        PlayerPrefs.SetInt("S23", 1);
        Play(23);
        Scenes.Tap("Door");
        Engine.Run(2);
        Assert.Equal("success 依留", Ending);
        Assert.Equal(0, PlayerPrefs.GetInt("S23", 1));
    }

    [Fact]
    public void Level24_AfterReturnTheTvButtonFreesTheFrame()
    {
        Levels.Level24();
        // With S23 at 1, the level starts with the "HuiJian" music and LeftBg2 showing.
        PlayerPrefs.SetInt("S23", 1);
        Play(24);
        Assert.Equal("HuiJian", SoundManager.Instance.bgm.clip.name);
        Assert.True(UI.scene.GetObj("LeftBg2").activeSelf);
        Scenes.Tap("Btn");
        Engine.Run(2);
        Scenes.Tap("Kuang");
        Engine.Run(2.1f);
        Assert.Equal("success ", Ending);
    }

    [Fact]
    public void Level25_ChaseEndsAtTheLevelChoiceFromLevel1()
    {
        Levels.Level25();
        // From level 24, OnNextBtn moves on with currentLevel ending at 1. After 8.5 s the second
        // panel is active.
        UI.currentLevel = 24;
        UI.OnNextBtn();
        Engine.Frame();
        Assert.Equal(1, UI.currentLevel);
        Engine.Run(8.5f);
        Assert.True(UI.panels[1].activeSelf);
    }
}
