using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds what the boot scene, the StartGame scene and the level prefabs would
/// hold, with the data that Unity's inspector would fill in. The game's art and sounds are not
/// here: blank placeholders stand for them, and the tips are placeholder texts.
/// </summary>
public static class Scenes
{
    public static readonly string[] Languages = { "CN", "CT", "EN", "JP", "KR" };

    /// <summary>Level n's prefab at n - 1, handed to UIGameManager when StartGame is built.</summary>
    public static readonly GameObject[] Levels = new GameObject[25];

    /// <summary>A dormant holder, kept across loads, for the prefabs.</summary>
    public static Transform Assets;

    /// <summary>Starts the game as its boot scene would, with PlayerPrefs kept in that file.</summary>
    public static void Boot(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Engine.SceneBuilder = scene =>
        {
            if (scene == "StartGame") StartGame();
        };
        Assets = Obj("Assets", null, false).transform;
        UnityEngine.Object.DontDestroyOnLoad(Assets);
        Array.Clear(Levels);
        Level2();

        GameObject boot = Obj("GameManager", null, false);
        GameManager game = boot.AddComponent<GameManager>();
        boot.AddComponent<NativeShare>();
        game.tipDataAll = new TipDataAll
        {
            tipDataAll = Languages.Select(lan => new TipDataGrounp
            {
                tipDatas = Enumerable.Range(1, 24).Select(level => new TipData
                {
                    Level = level,
                    tip = lan + " tip " + level,
                    strategy = lan + " walkthrough " + level,
                    sprite = new Sprite { name = "Tip" + level },
                }).ToArray(),
            }).ToArray(),
        };
        // 101 and 102 make 103; 104 with 105 makes 106.
        game._MergeItemGrounp = new MergeItemGrounp
        {
            mergeItemDatas = new[]
            {
                new MergeItemData { idGrounp = new[] { 101, 102 }, mergeId = 103 },
                new MergeItemData { idGrounp = new[] { 104, 105 }, mergeId = 106 },
            },
        };
        game.quan = Obj("Quan", Assets);
        game.quan.AddComponent<Image>();
        game.canvas = Obj("Canvas", boot.transform).transform;
        boot.SetActive(true);

        GameObject sound = Obj("SoundManager", null, false);
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.bgm = sound.AddComponent<AudioSource>();
        soundManager.bgm2 = sound.AddComponent<AudioSource>();
        soundManager.effect = sound.AddComponent<AudioSource>();
        sound.SetActive(true);

        GameObject managers = Obj("Managers", null, false);
        managers.AddComponent<SoundRegister>().clips = Enum.GetNames(typeof(SoundType)).Select(n => new AudioClip { name = n }).ToArray();
        ItemManager items = managers.AddComponent<ItemManager>();
        items.items = new[] { 103, 106 }.Select(id => Item("Item" + id, id)).ToArray();
        managers.AddComponent<AchievementManager>();
        managers.AddComponent<LocalizationManager>();
        managers.SetActive(true);
    }

    private static Prop Item(string name, int id)
    {
        GameObject go = Obj(name, Assets);
        go.AddComponent<Image>().sprite = new Sprite { name = name };
        Prop prop = go.AddComponent<Prop>();
        prop.id = id;
        return prop;
    }

    /// <summary>What the StartGame scene holds: its manager, the pack, the panels and the buttons.</summary>
    private static void StartGame()
    {
        Transform canvas = Obj("Canvas", null, false).transform;
        UIGameManager ui = Obj("UIGameManager", canvas).AddComponent<UIGameManager>();
        ui.levels = Levels;
        ui.levelParent = Obj("LevelRoot", canvas).transform;
        ui.imagePosition = new[] { Vector3.zero, new Vector3(1440, 0, 0) };
        ItemPack pack = Obj("ItemPack", canvas).AddComponent<ItemPack>();
        pack.content = Obj("Content", pack.transform).transform;

        Transform start = Obj("StartPanel", canvas).transform;
        Button("StartBtn", start, () => ui.OpenPanel("LevelPanel"));
        Transform choose = Obj("LevelPanel", canvas).transform;
        for (int i = 1; i <= 24; i++)
        {
            int level = i;
            Button("Level" + level, choose, () => ui.OnLevelBtn(level));
        }
        Transform play = Obj("GamePanel", canvas).transform;
        ui.leftBtn = Button("LeftBtn", play, null);
        ui.rightBtn = Button("RightBtn", play, null);
        Button("TipBtn", play, ui.OnTipBtn);
        Button("PlayWayBtn", play, ui.OnPlayWayBtn);
        Button("BackBtn", play, ui.OnBackBtn);
        Transform over = Obj("GameOverPanel", canvas).transform;
        ui.gameOverText = Obj("Text", over).AddComponent<Text>();
        Button("BackBtn", over, ui.OnBackBtn);
        Transform compelete = Obj("GameCompeletePanel", canvas).transform;
        ui.gameCompeleteText = Obj("Text", compelete).AddComponent<Text>();
        Button("NextBtn", compelete, ui.OnNextBtn);
        Button("BackBtn", compelete, ui.OnBackBtn);
        ui.panels = new[] { start, choose, play, over, compelete }.Select(t => t.gameObject).ToArray();

        GameObject tip = Obj("TipPanel", canvas);
        tip.AddComponent<Image>();
        ui.tipPanel = tip.AddComponent<TipPanel>();
        ui.tipPanel.itemImage = Obj("Picture", tip.transform).AddComponent<Image>();
        ui.tipText = Obj("Text", tip.transform).AddComponent<Text>();
        GameObject playWay = Obj("PlayWayPanel", canvas, false);
        ui.playWayPanel = playWay.AddComponent<PlayWayPanel>();
        ui.playWayText = Obj("Text", playWay.transform).AddComponent<Text>();
        Button("CloseBtn", playWay.transform, ui.playWayPanel.Close);
        canvas.gameObject.SetActive(true);
    }

    /// <summary>Level 2: the Npc wants the necklace (item 104).</summary>
    public static Scene Level2()
    {
        return Level(2, "Npc:Npc.ActionS2", "XiaoFenZhan", "-XiaoFenZhan2", "-NpcPie", "-XiaoFenGanGa", "-NpcZhao", "-NpcTake",
            "-XiaoFenSmile", "-ShenMiHe", "-ShenMiKanYue", "-YIn3", "XiangLian=104");
    }

    /// <summary>
    /// Builds level n's prefab: a Scene whose bg holds an object for each spec, with an Image and
    /// a stopped Animator, listed in Scene.gameObjects. A spec is "[-][~]Name[:Script[.Method]][=id]":
    /// '-' starts it inactive, '~' makes its Image no raycast target, Script is added to it, id
    /// makes it an item, and its Button calls Method, or Prop.PutIn for an item with no Method.
    /// </summary>
    public static Scene Level(int number, params string[] specs)
    {
        GameObject root = Obj("Level" + number, Assets);
        Scene scene = root.AddComponent<Scene>();
        scene.bg = Obj("Bg", root.transform);
        scene.gameObjects = specs.Select(spec => Prop(spec, scene.bg.transform)).ToArray();
        Levels[number - 1] = root;
        return scene;
    }

    private static GameObject Prop(string spec, Transform parent)
    {
        string[] item = spec.TrimStart('-', '~').Split('=');
        string[] script = item[0].Split(':');
        GameObject go = Obj(script[0], parent, !spec.StartsWith("-"));
        go.AddComponent<Image>().raycastTarget = !spec.TrimStart('-').StartsWith("~");
        go.AddComponent<Animator>().enabled = false;
        string[] call = script.Length > 1 ? script[1].Split('.') : new string[0];
        Component target = call.Length > 0 ? go.AddComponent(typeof(GameManager).Assembly.GetType(call[0])) : null;
        if (item.Length > 1)
        {
            Prop prop = go.AddComponent<Prop>();
            prop.id = int.Parse(item[1]);
            target = call.Length > 1 ? target : prop;
            call = call.Length > 1 ? call : new[] { "", "PutIn" };
        }
        if (call.Length > 1)
        {
            go.AddComponent<Button>().onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call[1]));
        }
        return go;
    }

    /// <summary>Taps the level's object of that name, else the active one at that path under the canvas.</summary>
    public static void Tap(string path)
    {
        GameObject target = UIGameManager.Instance.scene != null ? UIGameManager.Instance.scene.GetObj(path) : null;
        if (!Engine.Tap(target ?? Find(UIGameManager.Instance.transform.parent, path.Split('/'))))
        {
            throw new InvalidOperationException("Nothing to tap at " + path);
        }
    }

    /// <summary>Drags item id from the pack onto the level's object of that name; false if it didn't land.</summary>
    public static bool Drop(int id, string target)
    {
        Transform content = ItemPack.Instance.content;
        GameObject item = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).gameObject).First(go => go.GetComponent<Prop>().id == id);
        return Engine.Drag(item, UIGameManager.Instance.scene.GetObj(target));
    }

    private static GameObject Find(Transform parent, string[] path)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (!child.gameObject.activeInHierarchy) continue;
            GameObject found = child.name != path[0] ? null : path.Length == 1 ? child.gameObject : Find(child, path.Skip(1).ToArray());
            found = found ?? Find(child, path);
            if (found != null) return found;
        }
        return null;
    }

    public static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    private static GameObject Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return go;
    }
}
