using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does, on a fresh data folder, with the static state it
/// relies on set back; fails a test in which an exception was logged.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter console = new StringWriter();
    readonly TextWriter standardOut = Console.Out;
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Player.Reset();
        GameEnums.currentLevelNumber = 1;
        CarSelectionHandler.carIndex = 0;
        LevelSelectionHandler.isSinglePlayer = false;
        LevelSelectionHandler.MultiplayerMode = 0;
        MenuHandler.modeType = 0;
        IAPManager.m_StoreController = null;
        UnityPurchasing.paying = false;
        Application.persistentDataPath = data;
        Console.SetOut(console);
    }

    public void Dispose()
    {
        Console.SetOut(standardOut);
        Directory.Delete(data, true);
        Assert.DoesNotContain("Exception:", Output);
    }

    protected string Output => console.ToString();

    protected void Boot(string settings = null) => Program.Start(settings ?? Path.Combine(AppContext.BaseDirectory, "settings.xml"), data);

    /// <summary>Starts the game and waits for the menu.</summary>
    protected void Menu()
    {
        Boot();
        Do("wait 3");
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static VelmeTorConfigs Configs => VelmeTorConfigs.mee;
    protected static bool Active(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>From the menu through single-player level selection to car selection for that level.</summary>
    protected static void ToCarSelection(int level = 1) =>
        Do("click MenuHandler.OnButtonClicK SinglePlayer", "click LevelSelectionHandler.LevelIconClicked " + level, "wait 2.1");

    /// <summary>From the menu through level selection and car selection into a single-player race.</summary>
    protected void SingleRace(int level)
    {
        Menu();
        ToCarSelection(level);
        Do("click CarSelectionHandler.SelectBtnClicked", "wait 0.1");
    }

    /// <summary>From the menu into a multiplayer race of that mode, with just enough coins.</summary>
    protected void MultiRace(string mode, int coins)
    {
        Menu();
        GameEnums.TotalCoins = coins;
        Do("click MenuHandler.OnButtonClicK MultiPlayer", "click LevelSelectionHandler." + mode + "ModeClicked", "wait 2.1", "click CarSelectionHandler.SelectBtnClicked", "wait 0.1");
    }
}
