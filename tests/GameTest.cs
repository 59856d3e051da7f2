using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with PlayerPrefs in a file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();

    protected static UIGameManager UI => UIGameManager.Instance;
    protected static GameManager Game => GameManager.Instance;

    protected GameTest()
    {
        Scenes.Boot(prefs);
        Engine.Run(0.1f);
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    /// <summary>Starts level n from the level choice, all levels unlocked.</summary>
    protected static void Play(int level)
    {
        Game.currenMaxLevel = 24;
        UI.OnLevelBtn(level);
        Engine.Frame();
    }

    /// <summary>The ids of the items in the pack.</summary>
    protected static int[] Pack
    {
        get
        {
            Transform content = ItemPack.Instance.content;
            return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<Prop>().id).ToArray();
        }
    }

    /// <summary>The name on the ending panel that shows, "" for none.</summary>
    protected static string Ending
    {
        get
        {
            if (UI.gameOverText.gameObject.activeInHierarchy) return "fail " + UI.gameOverText.text;
            if (UI.gameCompeleteText.gameObject.activeInHierarchy) return "success " + UI.gameCompeleteText.text;
            return "";
        }
    }
}
