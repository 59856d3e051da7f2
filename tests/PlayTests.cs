/*
 * Exercises level flow end to end by building scenes with Scenes.Level, starting them with Play or
 * taps, feeding items through taps, drops and drags, and advancing time with Engine.Run before
 * checking UI, Pack, Ending and Game state. Every test shares static UI and PlayerPrefs state, so
 * each one sets the scene and keys it depends on before acting.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Single throws unless exactly one panel carries the name, so a duplicated or missing panel
    /// fails the test here.
    /// </summary>
    private static GameObject Panel(string name) => UI.panels.Single(p => p.name == name);

    // An Npc that ends on item 104 (Over) and takes 153 once; a Light that takes 103 at each drop.
    private static Scene ItemLevel()
    {
        return Scenes.Level(20, "Npc:Npc", "XiaoFenZhan", "-XiaoFenZhan2", "-NpcZhao", "-NpcTake", "-XiaoFenSmile", "-ShenMiHe",
            "-ShenMiKanYue", "-YIn3", "LArea:Light", "-LFire", "Cup=101", "Pot=102", "Jiu=153", "Jiu2=153", "XiangLian=104");
    }

    [Fact]
    public void OnlyUnlockedLevelsStart()
    {
        Scenes.Tap("StartBtn");
        // Level5 is locked, so the tap leaves no scene loaded; Level2 then starts normally.
        Scenes.Tap("Level5");
        Assert.Null(UI.scene);
        Assert.False(UI.isGameStart);
        Scenes.Tap("Level2");
        Assert.True(UI.isGameStart);
        Assert.Equal(2, UI.currentLevel);
        Assert.Equal("Level2", UI.scene.name);
        Assert.True(Panel("GamePanel").activeSelf);
    }

    [Fact]
    public void ItemsGoIntoThePackAndOnceHandlersTakeThemOnce()
    {
        ItemLevel();
        Play(20);
        Scenes.Tap("Jiu");
        Assert.False(UI.scene.GetObj("Jiu").activeSelf);
        Assert.Equal(new[] { 153 }, Pack);
        Scenes.Tap("Cup");
        // The Npc accepts 101 but does not take it, so the pack still reads 153, 101.
        Assert.True(Scenes.Drop(101, "Npc"));
        Assert.Equal(new[] { 153, 101 }, Pack);
        Assert.True(Scenes.Drop(153, "Npc"));
        Assert.Equal(new[] { 101 }, Pack);
        Assert.True(UI.scene.GetObj("ShenMiHe").activeSelf);
        // After the wait, a second 153 is accepted but stays in the pack, which shows the Npc's
        // take runs only once.
        Engine.Run(1.5f);
        Scenes.Tap("Jiu2");
        Assert.True(Scenes.Drop(153, "Npc"));
        Assert.Equal(new[] { 101, 153 }, Pack);
        Assert.True(UI.isGameStart);
    }

    [Fact]
    public void MergedItemsRepeatAndOverHandlers()
    {
        ItemLevel();
        Play(20);
        Scenes.Tap("Cup");
        Scenes.Tap("Pot");
        Scenes.Tap("XiangLian");
        Assert.False(Scenes.Drop(101, "XiangLian"));
        // Dragging slot 0 (101) onto slot 2 (104) leaves the order unchanged, so those two do not
        // merge.
        Engine.Drag(ItemPack.Instance.content.GetChild(0).gameObject, ItemPack.Instance.content.GetChild(2).gameObject);
        Assert.Equal(new[] { 101, 102, 104 }, Pack);
        // Slot 1 (102) onto slot 0 (101) merges into 103, which is placed after the remaining 104.
        Engine.Drag(ItemPack.Instance.content.GetChild(1).gameObject, ItemPack.Instance.content.GetChild(0).gameObject);
        Assert.Equal(new[] { 104, 103 }, Pack);
        Scenes.Drop(103, "LArea");
        Assert.True(UI.scene.GetObj("LFire").activeSelf);
        // The Light reacts to each drop but never consumes 103.
        Assert.Equal(new[] { 104, 103 }, Pack);
        Scenes.Drop(104, "Npc");
        // Handing 104 to the Npc ends the game and removes 104 from the pack.
        Assert.False(UI.isGameStart);
        Assert.Equal(new[] { 103 }, Pack);
        Scenes.Drop(103, "LArea");
        // A drop made after the game has ended leaves num at 1.
        Assert.Equal(1, UI.scene.num);
        Engine.Run(3);
        Assert.Equal("success 古装", Ending);
    }

    [Fact]
    public void EndingsShowTheirNameThenNextLevelOrBack()
    {
        Scenes.Level(3, "XiaoLan");
        Scenes.Tap("StartBtn");
        Scenes.Tap("Level2");
        Engine.Frame();
        Scenes.Tap("Npc");
        Engine.Run(2);
        Assert.Equal("fail 以物换物", Ending);
        Assert.Equal(3, Game.currenMaxLevel);
        Scenes.Tap("GameOverPanel/BackBtn");
        Assert.True(UI.scene == null);
        Assert.True(Panel("LevelPanel").activeSelf);
        Scenes.Tap("Level2");
        Engine.Frame();
        Scenes.Tap("XiangLian");
        Scenes.Drop(104, "Npc");
        Engine.Run(3);
        Assert.Equal("success 古装", Ending);
        Assert.Equal(4, Game.currenMaxLevel);
        Assert.Equal("GameCompelter", SoundManager.Instance.effect.clip.name);
        Scenes.Tap("NextBtn");
        Assert.Equal(3, UI.currentLevel);
        // Moving to the next level starts with an empty pack.
        Assert.Equal(new int[0], Pack);
        Engine.Run(1.1f);
        Assert.False(UI.scene.GetObj("XiaoLan").activeSelf);
    }

    [Fact]
    public void ALevelLeftCannotEndTheNext()
    {
        Scene clock = Scenes.Level(10, "Zhong:Zhong", "Zhen");
        clock.GetObj("Zhong").GetComponent<Zhong>().zhen = clock.GetObj("Zhen");
        Play(10);
        // Leaving level 10 mid-run and waiting 16 seconds in level 2 must not produce an ending or
        // stop the game.
        UI.OnBackBtn();
        Play(2);
        Engine.Run(16);
        Assert.True(UI.isGameStart);
        Assert.Equal("", Ending);
    }

    [Fact]
    public void ArrowsMoveTheViewAndTheMaskFollows()
    {
        Scene level = Scenes.Level(20, "Mask");
        level.gameObject.AddComponent<MaskChange2>().mask = level.GetObj("Mask");
        Play(20);
        Engine.Tap(UI.rightBtn);
        Engine.Run(0.3f);
        // One right tap shifts the background by -1440 within 0.3 seconds, and the mask moves to
        // imagePosition[1].
        Assert.Equal(1, UI.currentPosition);
        Assert.Equal(new Vector3(-1440, 0, 0), UI.scene.GetBg().transform.localPosition);
        Assert.Equal(UI.imagePosition[1], UI.scene.GetObj("Mask").transform.localPosition);
        Engine.Tap(UI.leftBtn);
        Engine.Run(0.3f);
        Assert.Equal(Vector3.zero, UI.scene.GetBg().transform.localPosition);
        Assert.Equal(Vector3.zero, UI.scene.GetObj("Mask").transform.localPosition);
        // Restarting and tapping right once lands on -1440 again, so the view starts back at
        // position 0.
        Play(2);
        Engine.Tap(UI.rightBtn);
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(-1440, 0, 0), UI.scene.GetBg().transform.localPosition);
    }

    [Fact]
    public void FinishedTutorialIsNotShownAgain()
    {
        // With the tutorial flag set to 1, no Tutorial instance exists and Step1 stays hidden.
        PlayerPrefs.SetInt("QBTutorial", 1);
        Levels.Level1();
        Play(1);
        Assert.True(Singleton<Tutorial>.Instance == null);
        Assert.False(UI.scene.GetObj("Step1").activeSelf);
        Scenes.Tap("ShuZhi");
        Scenes.Drop(103, "LArea");
        Scenes.Drop(103, "RArea");
        Engine.Run(1.8f);
        Assert.Equal("success 穿越", Ending);
    }

    [Fact]
    public void TipAndWalkthroughOfTheLevel()
    {
        PlayerPrefs.SetString("Language", "EN");
        Game.LoadLanguage();
        Play(2);
        Scenes.Tap("TipBtn");
        Assert.True(UI.tipPanel.gameObject.activeSelf);
        Assert.Equal("EN tip 2", UI.tipText.text);
        Assert.Equal("Tip2", UI.tipPanel.itemImage.sprite.name);
        // With AdsAndTip set to 0, the walkthrough button shows its text straight away.
        PlayerPrefs.SetInt("AdsAndTip", 0);
        Scenes.Tap("PlayWayBtn");
        Assert.Equal("EN walkthrough 2", UI.playWayText.text);
    }

    [Fact]
    public void SceneDefaultsBackgroundPlayersAndLookup()
    {
        Scene scene = Scenes.Level(20, "Bird", "-Fish");
        scene.Init();
        // Init fills in two default positions, 0 and -1440, but keeps a one-entry array set
        // beforehand.
        Assert.Equal(new[] { Vector3.zero, new Vector3(-1440, 0, 0) }, scene.movePos);
        scene.movePos = new[] { new Vector3(5, 0, 0) };
        scene.Init();
        Assert.Single(scene.movePos);
        Assert.Equal("Bg", scene.GetBg().name);
        GameObject bird = scene.GetObj("Bird");
        scene.gameObjects = new[] { null, bird };
        // GetObj skips null entries in gameObjects, and a name it cannot match returns null.
        Assert.Same(bird, scene.GetObj("Bird"));
        Assert.Null(scene.GetObj("Fish"));
        // The first call runs with no player array set; the second, set by reflection, skips the
        // null entry and hides bird.
        scene.HidePlayer();
        typeof(Scene).GetField("playerArray", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene, new[] { bird, null });
        scene.HidePlayer();
        Assert.False(bird.activeSelf);
        scene.OpenObj(bird);
        // Opening and then closing the object leaves it inactive.
        scene.Close(bird);
        Assert.False(bird.activeSelf);
    }
}
