/*
 * Tests of game start-up, saved settings and the GameManager services. Each test begins with the
 * boot that GameTest runs against a fresh PlayerPrefs file. It then writes prefs or changes the UI
 * culture, and calls Relaunch to boot again from that same file. Assertions go to GameManager,
 * UIGameManager and SoundManager. Console output is captured by Printed for calls whose only
 * visible effect is what they print. The helpers re-read the singletons on every use, so
 * assertions made after a Relaunch see the new instances.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class BootTests : GameTest
{
    /// <summary>
    /// Resolved on every access rather than stored, so after a Relaunch it points at whichever
    /// SoundManager the new boot created.
    /// </summary>
    private static SoundManager Sound => SoundManager.Instance;

    private void Relaunch()
    {
        // Boots again from the same prefs path, so anything written with PlayerPrefs before this
        // call is what the new start-up reads.
        Scenes.Boot(prefs);
        // Gives start-up code a tenth of a second to run, matching the GameTest constructor,
        // before the test inspects state.
        Engine.Run(0.1f);
    }

    private static string Printed(Action action)
    {
        // Console.Out is swapped for a StringWriter only while action runs. The finally block puts
        // the previous writer back even if action throws, so later output is not lost to this
        // test's buffer.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    [Fact]
    public void FirstLaunchHasThreeLevelsAndOpensTheStartPanel()
    {
        // An empty prefs file means defaults: three levels unlocked, music and effects both on
        // (1), "StartPanel" recorded as the open panel, and it is the only active panel.
        Assert.Equal(3, Game.currenMaxLevel);
        Assert.Equal(1, Game.bgm);
        Assert.Equal(1, Game.effect);
        Assert.Equal("StartPanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.Equal(new[] { "StartPanel" }, UI.panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void SavedProgressAndSoundSettingsAreReadBack()
    {
        // These are the keys start-up reads. Bgm 0 silences the music source while the effect
        // source keeps its on volume of 0.6.
        PlayerPrefs.SetInt("QBcurrentMaxLevel", 9);
        PlayerPrefs.SetInt("Bgm", 0);
        Relaunch();
        Assert.Equal(9, Game.currenMaxLevel);
        Assert.Equal(0, Sound.bgm.volume);
        Assert.Equal(0.6f, Sound.effect.volume);
    }

    [Fact]
    public void StoredLanguageWinsOverTheSystemLanguage()
    {
        // The UI culture is process-wide, so it is saved here and restored in the finally block
        // for the tests that follow.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            // With no stored language, ja-JP selects the JP texts and fr-FR falls back to EN.
            // Invariant culture gives CN. Once "Language" is stored, KR wins over the culture, and
            // the test expects an unrecognised stored "XX" to leave the KR texts loaded.
            CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
            Relaunch();
            Assert.Equal("JP tip 2", Game.GetTip(2));
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Game.LoadLanguage();
            Assert.Equal("EN tip 2", Game.GetTip(2));
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            Game.LoadLanguage();
            Assert.Equal("CN walkthrough 5", Game.GetGong(5));
            PlayerPrefs.SetString("Language", "KR");
            Relaunch();
            Assert.Equal("KR tip 1", Game.GetTip(1));
            PlayerPrefs.SetString("Language", "XX");
            Game.LoadLanguage();
            Assert.Equal("KR tip 1", Game.GetTip(1));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void TipsAndPicturesByLevel()
    {
        PlayerPrefs.SetString("Language", "CT");
        // A sprite is put on entry 3 of language set 1. The assertion below still expects "Tip4"
        // from GetSprite(4), so the picture is not taken from this entry.
        Game.tipDataAll.tipDataAll[1].tipDatas[3].sprite = new Sprite { name = "CT picture" };
        Game.LoadLanguage();
        // Tips and walkthroughs are numbered from 1: level 4 gives "tip 4". Level 30 above the
        // range and level 0 below it both give null.
        Assert.Equal("CT tip 4", Game.GetTip(4));
        Assert.Equal("CT walkthrough 4", Game.GetGong(4));
        Assert.Equal("Tip4", Game.GetSprite(4).name);
        Assert.Null(Game.GetTip(30));
        Assert.Null(Game.GetGong(0));
        Assert.Null(Game.GetSprite(30));
    }

    [Fact]
    public void MusicAndEffectTogglesAreAppliedAndKept()
    {
        // Each button toggles its setting. The first presses mute bgm, bgm2 and effect, and the
        // off state survives a relaunch. The second presses restore 0.5 on both music sources and
        // 0.6 on effects, and store Effect as 1.
        Game.OnBgmBtn();
        Game.OnEffectBtn();
        Assert.Equal(0, Sound.bgm.volume);
        Assert.Equal(0, Sound.bgm2.volume);
        Assert.Equal(0, Sound.effect.volume);
        Relaunch();
        Assert.Equal(0, Game.bgm);
        Assert.Equal(0, Sound.effect.volume);
        Game.OnBgmBtn();
        Game.OnEffectBtn();
        Assert.Equal(0.5f, Sound.bgm.volume);
        Assert.Equal(0.5f, Sound.bgm2.volume);
        Assert.Equal(0.6f, Sound.effect.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Effect", 0));
    }

    [Fact]
    public void NextUnlocksOneMoreLevelUpToTwentyFour()
    {
        // From the default of 3, Next unlocks and saves 4. At 24 it changes nothing, neither the
        // field nor the saved value, which stays 4.
        Game.Next();
        Assert.Equal(4, PlayerPrefs.GetInt("QBcurrentMaxLevel"));
        Game.currenMaxLevel = 24;
        Game.Next();
        Assert.Equal(24, Game.currenMaxLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("QBcurrentMaxLevel"));
    }

    [Fact]
    public void MergeResultInEitherOrderFirstMatchWins()
    {
        // The order of the two ids does not matter; a pair with no entry gives 0.
        Assert.Equal(103, Game.MergeResult(101, 102));
        Assert.Equal(103, Game.MergeResult(102, 101));
        Assert.Equal(0, Game.MergeResult(101, 105));
        // With this table, (2,1) gives 7 from the first entry rather than 8 from the exact pair,
        // so the first matching entry wins. (1,3) gives 0 even though both ids sit in the first
        // group, so having both ids in a group is not enough for a match.
        Game._MergeItemGrounp.mergeItemDatas = new[]
        {
            new MergeItemData { idGrounp = new[] { 1, 2, 3 }, mergeId = 7 },
            new MergeItemData { idGrounp = new[] { 2, 1 }, mergeId = 8 },
        };
        Assert.Equal(7, Game.MergeResult(2, 1));
        Assert.Equal(0, Game.MergeResult(1, 3));
    }

    [Fact]
    public void ResetReadsProgressAgainAndReloadsStartGame()
    {
        // The old instance is kept to prove that Reset builds a new UIGameManager.
        UIGameManager before = UI;
        PlayerPrefs.SetInt("QBcurrentMaxLevel", 6);
        PlayerPrefs.SetString("OpenPanel", "LevelPanel");
        // Trims the item table to its first entry. After Reset, looking up 106 throws
        // KeyNotFoundException, which shows the lookup was rebuilt from the trimmed array.
        ItemManager.Instance.items = ItemManager.Instance.items.Take(1).ToArray();
        Game.Reset();
        // One frame lets the reload finish before the checks.
        Engine.Frame();
        Assert.Equal(6, Game.currenMaxLevel);
        Assert.NotSame(before, UI);
        Assert.True(UI.panels[0].activeSelf);
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => ItemManager.Instance.GetItem(106));
    }

    [Fact]
    public void ShareCommentAndAds()
    {
        // Share and Comment are checked only by the text they print to the console.
        Assert.Contains("Share https://www.taptap.com/app/167317", Printed(Game.Share));
        Assert.Contains("OpenURL https://www.taptap.com/app/174689", Printed(Game.Comment));
        bool rewarded = false;
        // The test expects the reward callback to have run by the time ShowAdsCa returns.
        Game.ShowAdsVedio(() => rewarded = true);
        Game.ShowAdsCa();
        Assert.True(rewarded);
    }

    [Fact]
    public void EachReleaseSpawnsTheRingAtThePointer()
    {
        // A frame without input spawns nothing. After one release at (120, 80) and two frames,
        // exactly one child named "Quan" sits at that position.
        Engine.Frame();
        Assert.Equal(0, Game.canvas.childCount);
        Engine.Release(new Vector3(120, 80, 0));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(1, Game.canvas.childCount);
        Assert.Equal("Quan", Game.canvas.GetChild(0).name);
        Assert.Equal(new Vector3(120, 80, 0), Game.canvas.GetChild(0).position);
    }

    [Fact]
    public void SoundsPlayTheRegisteredClipsAndALevelPausesBgm2()
    {
        // Each SoundType plays the clip that shares its name.
        Sound.PlayEffect(SoundType.KaiQiang);
        Sound.PlayBgm(SoundType.SenLin, true);
        Sound.PlayBgm2(SoundType.HeLiu);
        Assert.Equal("KaiQiang", Sound.effect.clip.name);
        Assert.True(Sound.bgm.loop && Sound.bgm.isPlaying);
        Assert.Equal("HeLiu", Sound.bgm2.clip.name);
        // Starting level 2 and going back stops bgm2 but leaves the main music playing.
        Play(2);
        UI.OnBackBtn();
        Assert.False(Sound.bgm2.isPlaying);
        Assert.True(Sound.bgm.isPlaying);
    }

    [Fact]
    public void PurchaseWaitsFiveSecondsAndCompletionSetsAdsAndTip()
    {
        // The shop is created inactive so that wait can be assigned before IAPManager's activation
        // code runs.
        GameObject shop = Scenes.Obj("Shop", null, false);
        IAPManager iap = shop.AddComponent<IAPManager>();
        iap.wait = Scenes.Obj("Wait", shop.transform, false);
        shop.SetActive(true);
        // The wait object stays up for five seconds: it is still active at 4.9 s and gone by 5.1
        // s. A purchase failure hides it at once, and a completed purchase stores AdsAndTip as 1.
        iap.ShowWait();
        Engine.Run(4.9f);
        Assert.True(iap.wait.activeSelf);
        Engine.Run(0.2f);
        Assert.False(iap.wait.activeSelf);
        iap.ShowWait();
        iap.OnPuchaseFail(new Product(), PurchaseFailureReason.Unknown);
        Assert.False(iap.wait.activeSelf);
        PlayerPrefs.SetInt("AdsAndTip", 0);
        iap.OnPuchaseComplete1(new Product());
        Assert.Equal(1, PlayerPrefs.GetInt("AdsAndTip"));
    }

    [Fact]
    public void TipPanelRunsItsActionOnceAndPlayWayPanelCloses()
    {
        // The registered action runs on the first tap only. Showing and tapping the panel a second
        // time leaves runs at 1, and each tap hides the panel.
        Assert.False(UI.tipPanel.gameObject.activeSelf);
        int runs = 0;
        UI.tipPanel.RegistAction(() => runs++);
        UI.tipPanel.gameObject.SetActive(true);
        Assert.True(Engine.Tap(UI.tipPanel.gameObject));
        UI.tipPanel.gameObject.SetActive(true);
        Engine.Tap(UI.tipPanel.gameObject);
        Assert.Equal(1, runs);
        Assert.False(UI.tipPanel.gameObject.activeSelf);
        UI.playWayPanel.gameObject.SetActive(true);
        Scenes.Tap("PlayWayPanel/CloseBtn");
        Assert.False(UI.playWayPanel.gameObject.activeSelf);
    }

    [Fact]
    public void PeopleChangeSortsSpritesByName()
    {
        // Built inactive so the sprites and the five groups are set before the component starts on
        // activation.
        GameObject go = Scenes.Obj("People", null, false);
        PeopleChange people = go.AddComponent<PeopleChange>();
        people.sprites = new[] { "男主1", "女主1", "女二1", "男二1", "路人", "男主女主" }.Select(n => new Sprite { name = n }).ToArray();
        people.NanZhu = new PeopleDataGrounp();
        people.NvZhu = new PeopleDataGrounp();
        people.NanEr = new PeopleDataGrounp();
        people.NvEr = new PeopleDataGrounp();
        people.Npc = new PeopleDataGrounp();
        go.SetActive(true);
        // One frame lets the component sort. Each sprite lands in a group by its name, and "男主女主"
        // joins "男主1" in NanZhu.
        Engine.Frame();
        Assert.Equal(new[] { "男主1", "男主女主" }, people.NanZhu.peoplesList.Select(p => p.name));
        Assert.Equal("女主1", people.NvZhu.peoplesList.Single().name);
        Assert.Equal("女二1", people.NvEr.peoplesList.Single().sprite.name);
        Assert.Equal("男二1", people.NanEr.peoplesList.Single().name);
        Assert.Equal("路人", people.Npc.peoplesList.Single().name);
    }
}
