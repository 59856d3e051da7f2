using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game and plays level 2 as a player would: the Npc tapped, then the necklace given.
/// Progress is kept in PlayerPrefs.txt beside the program, so a second run goes on from the first.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Boot(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Engine.Run(0.1f);
        Console.WriteLine("Levels unlocked: " + GameManager.Instance.currenMaxLevel);

        Scenes.Tap("StartBtn");
        Scenes.Tap("Level2");
        Engine.Frame();
        Scenes.Tap("Npc");
        Engine.Run(2);
        Console.WriteLine("Ending: " + UIGameManager.Instance.gameOverText.text + " (fail)");

        Scenes.Tap("GameOverPanel/BackBtn");
        Scenes.Tap("Level2");
        Engine.Frame();
        Scenes.Tap("XiangLian");
        Scenes.Drop(104, "Npc");
        Engine.Run(3);
        Console.WriteLine("Ending: " + UIGameManager.Instance.gameCompeleteText.text + " (success)");
        Console.WriteLine("Levels unlocked: " + GameManager.Instance.currenMaxLevel);
    }
}
