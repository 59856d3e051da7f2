/*
 * Sets up the game-wide singleton on Awake: it fixes the frame rate, reads saved progress and
 * audio settings from PlayerPrefs, picks the tip table for the current language and loads the
 * StartGame scene. It then answers per-level lookups for tips, sprites and strategies, toggles and
 * saves the music and effect settings, raises the unlocked level up to 24, and resolves item
 * merges from a table of id pairs. Reset runs Init again and then re-initialises the achievement,
 * item and localization managers in turn. On every left-button release, Update spawns the quan
 * prefab under the canvas.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : Singleton1<GameManager>
{
    [HideInInspector]
    public int multiple = 1;
    public int maxPage;

    /// <summary>
    /// Highest unlocked level. It is loaded from "QBcurrentMaxLevel" with a default of 3, and Next
    /// raises it and saves it.
    /// </summary>
    public int currenMaxLevel;

    /// <summary>
    /// 1 means on and 0 means muted, mirroring the "Bgm" preference.
    /// </summary>
    [HideInInspector]
    public int bgm = 0;
    /// <summary>
    /// 1 means on and 0 means muted, mirroring the "Effect" preference.
    /// </summary>
    [HideInInspector]
    public int effect = 0;


    public TipDataAll tipDataAll;
    public LevelIconGrounp _levelIconGrounp;
    /// <summary>
    /// The active language's tip group, chosen by LoadLanguage. GetTip and GetGong read it, so it
    /// must be set before either is called.
    /// </summary>
    [HideInInspector]
    public TipDataGrounp _TipDataGrounp;

   

    public GameObject quan;
    public Transform canvas;
    public Text text;

    public MergeItemGrounp _MergeItemGrounp;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public void Init()
    {
        Application.targetFrameRate = 60;

        currenMaxLevel = PlayerPrefs.GetInt("QBcurrentMaxLevel", 3);
        LoadLanguage();
        maxPage = 4;
        // Because Reset also calls Init, a reset likewise stores "StartPanel" under "OpenPanel"
        // and reloads the StartGame scene.
        PlayerPrefs.SetString("OpenPanel", "StartPanel");
        SceneManager.LoadScene("StartGame");

        bgm = PlayerPrefs.GetInt("Bgm", 1);
        effect = PlayerPrefs.GetInt("Effect", 1);
        // "AdsAndTip" is set back to 1 on every Init, including after Reset.
        PlayerPrefs.SetInt("AdsAndTip", 1);
    }

    public void LoadLanguage()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            string lan = PlayerPrefs.GetString("Language");
            // Saved codes map to indexes CN 0, CT 1, EN 2, JP 3 and KR 4. Any other saved string
            // leaves _TipDataGrounp unchanged.
            switch (lan)
            {
                case "CN":
                    _TipDataGrounp = tipDataAll.tipDataAll[0];
                    break;
                case "CT":
                    _TipDataGrounp = tipDataAll.tipDataAll[1];
                    break;
                case "EN":
                    _TipDataGrounp = tipDataAll.tipDataAll[2];
                    break;
                case "JP":
                    _TipDataGrounp = tipDataAll.tipDataAll[3];
                    break;
                case "KR":
                    _TipDataGrounp = tipDataAll.tipDataAll[4];
                    break;
                default:
                    break;
            }
        }
        else
        {
            // With no saved choice, the system language decides. Unknown is treated like
            // Simplified Chinese, and any language not listed falls back to index 2.
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Unknown)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
            }
            else
            {
                _TipDataGrounp = tipDataAll.tipDataAll[2];
            }
        }
    }

    public void Share()
    {
        //开始分享

        string shareText = "";
        string fileName = "";
        string url = "https://www.taptap.com/app/167317";
        string description = "";

         // Needs a NativeShare component on this same GameObject.
         GetComponent<NativeShare>().Share(url, description, shareText, fileName);
    }

    public void ShowAdsVedio(Action mback, Action player = null)
    {
        // mback is handed to the rewarded-video call as its callback.
        AdmobInterface.instance.ShowRewardVideo(mback);
    }
    public void ShowAdsCa()
    {
        AdmobInterface.instance.ShowInterstitialIE();
    }

    public void Comment()
    {
        Application.OpenURL("https://www.taptap.com/app/174689");
    }

    public void OnBgmBtn()
    {
        // Flips the value, so 1 becomes 0 (muted, saved as 0) and 0 becomes 1 (playing, saved as
        // 1).
        bgm = bgm == 0 ? 1 : 0;
        if (bgm == 0)
        {
            Singleton1<SoundManager>.Instance.MuteBgm();
            PlayerPrefs.SetInt("Bgm", 0);
        }
        else
        {
            Singleton1<SoundManager>.Instance.ListenBgm();
            PlayerPrefs.SetInt("Bgm", 1);
        }

    }

    public void OnEffectBtn()
    {
        effect = effect == 0 ? 1 : 0;
        if (effect == 0)
        {
            Singleton1<SoundManager>.Instance.MuteEffect();
            PlayerPrefs.SetInt("Effect", 0);
        }
        else
        {
            Singleton1<SoundManager>.Instance.ListenEffect();
            PlayerPrefs.SetInt("Effect", 1);
        }
    }


    public void Next()
    {
        // Caps the value at 24. From 23 it rises to 24 and is saved, and further calls change
        // nothing.
        if (currenMaxLevel >= 24) return;
        currenMaxLevel += 1;
        PlayerPrefs.SetInt("QBcurrentMaxLevel", currenMaxLevel);
    }

    public void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {

            // The release point is converted from screen to world space, and z is forced to 0 so
            // the spawned marker stays on the canvas plane.
            GameObject go = Instantiate(quan, canvas, false);
            go.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
        }
    }

    public string GetTip(int level)
    {
        // Linear search that returns the first entry whose Level matches, or null when none does.
        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if (item.Level == level)
            {
                return item.tip;
            }
        }
        return null;
    }

    public Sprite GetSprite(int level)
    {
        // Always reads group 0 whatever the current language is, so the sprites are the same in
        // every language.
        foreach (var item in tipDataAll.tipDataAll[0].tipDatas)
        {
            if (item.Level == level)
            {
                return item.sprite;
            }
        }
        return null;
    }

    public string GetGong(int level)
    {
        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if (item.Level == level)
            {
                return item.strategy;
            }
        }
        return null;
    }

    public void Reset()
    {
        Init();
        Singleton1<AchievementManager>.Instance.Init();
        Singleton1<ItemManager>.Instance.Init();
        Singleton1<LocalizationManager>.Instance.Init();
    }

    public int MergeResult(int id1, int id2)
    {
        // Scans the table in order and returns the mergeId of the first entry whose pair matches.
        // It returns 0 when nothing matches.
        for (int i = 0; i < _MergeItemGrounp.mergeItemDatas.Length; i++)
        {
            if (ContainId(_MergeItemGrounp.mergeItemDatas[i].idGrounp, id1, id2))
            {
                return _MergeItemGrounp.mergeItemDatas[i].mergeId;
            }
        }
        return 0;
    }

    private bool ContainId(int[] idGrounp, int id1, int id2)
    {
        // Only indexes 0 and 1 are compared, so each idGrounp needs at least two entries. For
        // {5,7}, both (5,7) and (7,5) match, while (5,5) does not.
        for (int i = 0; i < idGrounp.Length; i++)
        {
            if (idGrounp[i] == id1)
            {
                if (i == 0 && idGrounp[1] == id2) return true;
                if (i == 1 && idGrounp[0] == id2) return true;
            }
        }
        return false;
    }
}
