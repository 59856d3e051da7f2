/*
 * Plays levels 9 to 16 through several endings each. Build makes the scene once from one
 * space-separated string and wires Zhong. End is then called for each path: it restarts the level
 * with Play, runs the moves, lets the given time pass and returns the Ending text. Because every
 * End starts the level afresh, items and states from one path never carry over to the next. Tap,
 * Drop, Give and On are short forms for the scene-level calls, with drops always asserted.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Levels 9 to 16, each built with the objects that its props name and played to its endings.
/// Items lying in a scene are named I and their id unless the level names them.
/// </summary>
public class LevelsBTests : GameTest
{
    // Level n from space-separated specs (see Scenes.Level); Zhong, if any, gets Zhen as its hand.
    private static void Build(int n, string specs)
    {
        // Specs are split on single spaces, so no single spec may contain one.
        Scene scene = Scenes.Level(n, specs.Split(' '));
        // The null-conditional lets levels without a Zhong pass through unchanged.
        Zhong zhong = scene.GetObj("Zhong")?.GetComponent<Zhong>();
        if (zhong != null) zhong.zhen = scene.GetObj("Zhen");
    }

    // Starts level n afresh, makes the moves, lets t seconds pass and gives the ending.
    private static string End(int n, float t, Action moves)
    {
        // Play restarts the level, so each call begins from its start state. With t of 0, the
        // ending must already be showing when the moves return.
        Play(n);
        moves();
        Engine.Run(t);
        return Ending;
    }

    private static void Tap(string name) => Scenes.Tap(name);

    private static void Drop(int id, string on) => Assert.True(Scenes.Drop(id, on));

    private static void Give(int id, string on)
    {
        // Loose items in these scenes are named "I" plus their id, so Give(118, ...) taps "I118"
        // and then drops 118.
        Tap("I" + id);
        Drop(id, on);
    }

    private static bool On(string name) => UI.scene.GetObj(name).activeSelf;

    [Fact]
    public void Level9CoolsXiaoFenWithTheSnowOrOverheats()
    {
        Build(9, "Zhong:Zhong Zhen XiaoZi:XiaoZi -XiaoZiHuo -XiaoZiHao XiaoFen -XiaoFenJing2 -XiaoFenMaoJi -XiaoFenZhan " +
            "-XiaoFenJing -XiaoFenZhanHappy -MaoJinChange -IceMoJin Qing:ChangWeather.ActionS9 -Xue:ChangWeather.ActionS9 " +
            "Qing1 -Xue1 DangBanClose -DangBanOpenQing -DangBanOpenXue -XiaXue Desk:Desk Rope:Rope.Action -Pen2 -PenXue=120 I118=118 I119=119");
        // Doing nothing for 31 s overheats, and giving 119 to XiaoZi fails after 3.6 s. The
        // winning path needs 118 on the desk and snow weather before the rope is used.
        Assert.Equal("fail 过热", End(9, 31, () => { }));
        Assert.Equal("fail 降温失败", End(9, 3.6f, () => Give(119, "XiaoZi")));
        Assert.Equal("success 降温", End(9, 2.1f, () =>
        {
            Give(118, "Desk");
            // Each tap hides the one tapped and shows the other; a hidden one can't be tapped.
            Tap("Qing");
            Tap("Xue");
            Tap("Qing");
            Assert.True(On("Xue1") && !On("Qing1"));
            // The rope opens the board in the snow, which fills the basin in 1 s.
            Tap("Rope");
            Engine.Run(1.1f);
            Assert.False(On("Pen2"));
            Tap("PenXue");
            Drop(120, "XiaoZi");
        }));
        // 28 more seconds keep the success ending, so the overheating timer does not replace an
        // ending already won.
        Engine.Run(28);
        Assert.Equal("success 降温", Ending);
        // Back to sun within the second, the pen set down in the snow stays as it is.
        End(9, 1.1f, () =>
        {
            Tap("Rope");
            Tap("Qing");
            Give(118, "Desk");
            Tap("Xue");
        });
        // Pen2 still shows and PenXue stays hidden after this path.
        Assert.True(On("Pen2") && !On("PenXue"));
    }

    [Fact]
    public void Level10EndsInFireUnlessXiaoFenGetsOut()
    {
        Build(10, "Zhong:Zhong Zhen XiaoFen -FireMuBan FireMuBanEnd -FireMuBan2 FireMuBan2End Pen:Pen.ActionS10 -XiaoFenFire " +
            "Windows:Windows.AcitonS10 XiaoFenFu2 -XiaoFenFu");
        // Waiting 16.6 s ends in fire. The same wait with XiaoFen hidden fails with empty text.
        // Tapping Pen fails at once, and the window wins in 1.6 s.
        Assert.Equal("fail 燃烧", End(10, 16.6f, () => { }));
        Assert.Equal("fail ", End(10, 16.6f, () => UI.scene.GetObj("XiaoFen").SetActive(false)));
        Assert.Equal("fail 易燃物", End(10, 0, () => Tap("Pen")));
        Assert.Equal("success ", End(10, 1.6f, () => Tap("Windows")));
    }

    [Fact]
    public void Level11TakesTheGoodBoat()
    {
        Build(11, "XiaoFen -XiaoFen2 -XiaoFenGanGa -XiaoFenGanGa2 -XiaoFenYan ZhengChang -GanGa LittleChuan:Chuan.ActionLittleS11 " +
            "-LittleChuan2 -ChuanGood:Chuan.ActionS11 ChuanGoodEnd NanEr XiaoZong -NanErAndXIaoZong XiaoZi -XIaoZiAnDXiaoFen " +
            "XiaoHei -XiaoHei2 MuZhuang:MuZhuang.ActionS11=125 ~Biao=123 Water:Water -WanJuChuan I126=126 I127=127");
        // The small boat sinks within 2.1 s.
        Assert.Equal("fail 沉没", End(11, 2.1f, () => Tap("LittleChuan")));
        Assert.Equal("fail 太小了", End(11, 0, () =>
        {
            Tap("MuZhuang");
            Tap("MuZhuang");
            // Two taps on MuZhuang put 123 and then 125 in the pack and hide it; dropping 127 on
            // the water then fails at once.
            Assert.Equal(new[] { 123, 125 }, Pack);
            Assert.False(On("MuZhuang"));
            Give(127, "Water");
        }));
        Assert.Equal("success 乘船", End(11, 3.1f, () =>
        {
            // 126 on the water, then a tap on the good boat, wins in 3.1 s.
            Give(126, "Water");
            Tap("ChuanGood");
        }));
    }

    [Fact]
    public void Level12HasTwoTraps()
    {
        Build(12, "XiaoFen -XiaoFenBei -XiaoFenBeiDown Dao:Dao.ActionS12 Door:Door.ActionS12 AnDaoNo -AnDao -XiaoFen2 -XiaoFen2Jing");
        // Both traps are fail endings: the knife after 0.7 s and the door after 1.1 s.
        Assert.Equal("fail 意外事故", End(12, 0.7f, () => Tap("Dao")));
        Assert.Equal("fail 陷阱", End(12, 1.1f, () => Tap("Door")));
    }

    [Fact]
    public void Level13EndsByWhatLiuMangGets()
    {
        Build(13, "LiuMang:LiuMang.ActionS13 -LiuMang2 -Black NanEr -NanErDown XiaoFen -XiaoFen2 -XiaoFenTakePhone -Shan -LiuMangMo " +
            "-LiuMangMo2 -XiaoFenGanGa XiaoZi -XiaoZiGanGa -XiaoFenReng LiuMangNo -LiuMangDuoBiao -XiaoFenJing -XiaoFenJu -ZiDan " +
            "-LiuMangPao -Qiu -LiuMangAngry -XiaoFenDown -LiuMangHui -ShuZhi -XiaoFenDI -LiuMangTian XiaoNanHai -XiaoNanPao " +
            "XiaoNanPaoEnd XiaoZI -XiaoZIHong -Hei HeiEnd XiaoZong -XiaoZong2 I113=113 I123=123 I130=130 I135=135 I136=136 I138=138");
        Assert.Equal("fail 年龄压制", End(13, 1.1f, () => Tap("LiuMang")));
        // Each tuple is the item id, the seconds to wait after giving it to LiuMang, and the
        // expected ending. Each one runs through End on a fresh level.
        var drops = new[]
        {
            (113, 3.1f, "fail 再一再二"), (123, 3.6f, "fail 不是偷袭的偷袭"), (130, 1.1f, "success 现代科技的奇迹"),
            (135, 1.8f, "fail 国足"), (136, 1.8f, "fail "), (138, 5.6f, "success 棒棒糖"),
        };
        foreach (var (id, t, ending) in drops)
        {
            Assert.Equal(ending, End(13, t, () => Give(id, "LiuMang")));
        }
    }

    [Fact]
    public void Level14FloodsOrPleasesHeBo()
    {
        Build(14, "LaoTou:LaoTou.ActionS14 -Black NanEr -NanErDown XiaoFen:XiaoFen -XiaoFenJu -XiaoFenYinJu -XiaoFenJinJu -ZiDan " +
            "-LaoTouHuiJian -ZiDanEffectt -ZiDanEffectt2 -XiaoFenGanGa XiiaoZi -XiiaoZiGanGa -Phone He:HeBo -HeBo " +
            "YinApple:HeBo.ClickApple Apple:HeBo.ClickApple=110 JinJu:HeBo.ClickJu -HeBoFire -Water XiaoZong XiaoZi " +
            "-XiaoZiJiing -XiaoFenJing -XiaoZongJing I109=109 I130=130 I131=131 I132=132");
        // Tapping LaoTou fails with empty text, and each of 130, 131 and 132 given to XiaoFen
        // gives the same ending.
        Assert.Equal("fail ", End(14, 1.1f, () => Tap("LaoTou")));
        foreach (int id in new[] { 130, 131, 132 })
        {
            Assert.Equal("fail 绝对武力", End(14, 3.6f, () => Give(id, "XiaoFen")));
        }
        // Giving 109 to He swaps He for HeBo. Tapping Apple puts 110 in the pack, and the silver
        // apple and the golden item then flood.
        Assert.Equal("fail 水漫金山", End(14, 3.1f, () =>
        {
            Give(109, "He");
            Assert.True(On("HeBo") && !On("He"));
            Tap("Apple");
            Assert.Equal(new[] { 110 }, Pack);
            Tap("YinApple");
            Tap("JinJu");
        }));
        // After the flood, no success text shows alongside it.
        Assert.False(UI.gameCompeleteText.gameObject.activeInHierarchy);
        Assert.Equal("success ", End(14, 3.1f, () =>
        {
            // Here 130 is given to He, which also brings HeBo, and only the golden item is tapped.
            Give(130, "He");
            Assert.True(On("HeBo"));
            Tap("JinJu");
        }));
    }

    [Fact]
    public void Level15SetsTheGemsInTheStone()
    {
        Build(15, "PangXie:PangXie.ActionS15 -PangXieJia -PangXie2 XiaoFenPao -XiaoFenZhiXi -XiaoFenBeiYa XiaoZong -XiaoZongGanGa " +
            "XiaoZi -XiaoZiGanGa -XiaoZi2 -XiaoZi3 Fish1 -FishQaq -FishYao Fish FishEnd PangXieJiaYu PangXieJiaYuEnd " +
            "RedBaoShi:RedBaoShi.Action -RedBaoShi2:RedBaoShi.Action=134 Area1:RedBaoShi Area2:RedBaoShi -BaoShiBlue1 " +
            "-BaoShiBlue2 -BaoShiRed1 -BaoShiRed2 ShiBanPanel ShiBan -ShiBanGuang Door I133=133");
        // Tapping the crab alone suffocates within 2.1 s.
        Assert.Equal("fail 窒息", End(15, 2.1f, () => Tap("PangXie")));
        // The fish takes the red gem, the crab then lets it fall free, and both gems go into the pack.
        void Gems()
        {
            Tap("RedBaoShi");
            Engine.Run(1.6f);
            Tap("PangXie");
            Engine.Run(0.3f);
            Tap("RedBaoShi2");
            Tap("I133");
            // The pack keeps pick-up order: 134 from RedBaoShi2 and then 133.
            Assert.Equal(new[] { 134, 133 }, Pack);
        }
        Assert.Equal("success 水中", End(15, 3.1f, () =>
        {
            Gems();
            // 133 on Area1 and 134 on Area2 wins; the swapped order below fails.
            Drop(133, "Area1");
            Drop(134, "Area2");
        }));
        Assert.Equal("fail 解谜错误", End(15, 2.1f, () =>
        {
            Gems();
            Drop(134, "Area1");
            Drop(133, "Area2");
        }));
    }

    [Fact]
    public void Level16OpensThenLaoTouTakesTheSword()
    {
        Build(16, "Ani:Ani -XiaoZi -XiaoFen -XiaoZong LaoTou:LaoTou -LaoTou2 -Hei2 Hei3 NanEr -NanEr2 -NanEeDown -Jian=112 " +
            "-XiaoFenDi -LaoTouXiao -LaoTouHuiJian XiaoZongEnd -XiaoZiTakeJian -JianGuang -ShiFu -Hei HeiEnd I113=113");
        Assert.Equal("fail 反派", End(16, 3.3f, () =>
        {
            // Nothing can be played during the opening, which ends with the sword shown.
            Assert.False(UI.isGameStart);
            // The opening takes about 3 s. After it, the game starts and XiaoZi and the sword
            // show.
            Engine.Run(3.1f);
            Assert.True(UI.isGameStart && On("XiaoZi") && On("Jian"));
            Give(113, "LaoTou");
        }));
        Assert.Equal("success 白发", End(16, 6.6f, () =>
        {
            Engine.Run(3.1f);
            // Tapping the sword picks up 112, and dropping it on LaoTou wins after 6.6 s.
            Tap("Jian");
            Drop(112, "LaoTou");
        }));
    }
}
