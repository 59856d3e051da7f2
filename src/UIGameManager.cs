using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The StartGame scene's manager: the panels, the level being played and its two screens, its
/// endings, and the tip and walkthrough buttons.
/// </summary>
public class UIGameManager : Singleton<UIGameManager>
{
    [HideInInspector]
    public bool isGameStart;
    [HideInInspector]
    public int currentLevel;
    [HideInInspector]
    public Scene scene;
    [HideInInspector]
    public int currentPosition;

    // Where the view's masks stand for each screen.
    public Vector3[] imagePosition;
    public GameObject leftBtn;
    public GameObject rightBtn;

    // Level n's prefab is at n - 1; the 25th is the closing scene.
    public GameObject[] levels;
    public Transform levelParent;

    // StartPanel, LevelPanel, GamePanel, GameOverPanel and GameCompeletePanel, opened by name.
    public GameObject[] panels;
    public Text gameOverText;
    public Text gameCompeleteText;
    public TipPanel tipPanel;
    public Text tipText;
    public PlayWayPanel playWayPanel;
    public Text playWayText;

    void Start()
    {
        OpenPanel(PlayerPrefs.GetString("OpenPanel"));
    }

    public void OpenPanel(string panelName)
    {
        foreach (GameObject panel in panels)
        {
            panel.SetActive(panel.name == panelName);
        }
    }

    /// <summary>
    /// Only a level that has been unlocked starts.
    /// </summary>
    public void OnLevelBtn(int level)
    {
        if (level > Singleton1<GameManager>.Instance.currenMaxLevel)
        {
            return;
        }
        StartLevel(level);
    }

    public void OnNextBtn()
    {
        StartLevel(currentLevel + 1);
    }

    public void OnBackBtn()
    {
        isGameStart = false;
        CloseLevel();
        OpenPanel("LevelPanel");
    }

    private void StartLevel(int level)
    {
        CloseLevel();
        currentLevel = level;
        OpenPanel("GamePanel");
        scene = Instantiate(levels[level - 1], levelParent, false).GetComponent<Scene>();
        scene.Init();
        currentPosition = 0;
        scene.GetBg().transform.localPosition = scene.movePos[0];
        isGameStart = true;
    }

    /// <summary>
    /// Destroys the level being played, with the listeners that it added to the arrows, and
    /// empties the pack.
    /// </summary>
    private void CloseLevel()
    {
        if (scene != null)
        {
            Destroy(scene.gameObject);
        }
        ItemPack.Instance.Clear();
        Button left = leftBtn.GetComponent<Button>();
        Button right = rightBtn.GetComponent<Button>();
        left.onClick.RemoveAllListeners();
        right.onClick.RemoveAllListeners();
        left.onClick.AddListener(OnLeftBtn);
        right.onClick.AddListener(OnRightBtn);
    }

    public void OnLeftBtn()
    {
        MoveView(0);
    }

    public void OnRightBtn()
    {
        MoveView(1);
    }

    private void MoveView(int position)
    {
        currentPosition = position;
        scene.GetBg().transform.DOLocalMove(scene.movePos[currentPosition], 0.2f).SetEase(Ease.Linear);
    }

    public void GameOver(string name)
    {
        isGameStart = false;
        OpenPanel("GameOverPanel");
        gameOverText.text = name;
        if (Singleton1<SoundManager>.Instance != null)
        {
            Singleton1<SoundManager>.Instance.PlayEffect(SoundType.GameOver);
        }
    }

    public void GameCompelete(string name)
    {
        isGameStart = false;
        OpenPanel("GameCompeletePanel");
        gameCompeleteText.text = name;
        if (Singleton1<SoundManager>.Instance != null)
        {
            Singleton1<SoundManager>.Instance.PlayEffect(SoundType.GameCompelter);
        }
        Singleton1<GameManager>.Instance.Next();
    }

    public void OnTipBtn()
    {
        ShowAfterAds(() =>
        {
            tipPanel.gameObject.SetActive(true);
            tipPanel.ChangeItemImage(Singleton1<GameManager>.Instance.GetSprite(currentLevel));
            tipText.text = Singleton1<GameManager>.Instance.GetTip(currentLevel);
        });
    }

    public void OnPlayWayBtn()
    {
        ShowAfterAds(() =>
        {
            playWayPanel.gameObject.SetActive(true);
            playWayText.text = Singleton1<GameManager>.Instance.GetGong(currentLevel);
        });
    }

    /// <summary>
    /// Free while AdsAndTip is 1, else once the rewarded video has been watched.
    /// </summary>
    private void ShowAfterAds(Action show)
    {
        if (PlayerPrefs.GetInt("AdsAndTip", 0) == 1)
        {
            show();
        }
        else
        {
            Singleton1<GameManager>.Instance.ShowAdsVedio(show);
        }
    }
}
