// Plays the game's scenes through the start program's builders and the engine stand-in.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly List<string> output = new List<string>();

    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
        Engine.Output += output.Add;
    }

    static void Wait(float seconds)
    {
        for (int i = 0; i < seconds / 0.02f; i++) Engine.Frame();
    }

    [Fact]
    public void MenuUpgradeSpendsGoldOrAsksForMore()
    {
        SceneManager.LoadScene("scene00");
        Engine.Frame();
        Wait(0.1f);
        main00 menu = Object.FindObjectOfType<main00>();
        menu.upgrade();
        Assert.Contains("planName: 你需要更多的金币!", output);
        menu.money();
        menu.upgrade();
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void IdlePlayerIsCaughtAndGoldIsBanked()
    {
        SceneManager.LoadScene("scene01");
        Engine.Frame();
        Wait(25);
        Assert.Contains(output, l => l.StartsWith("over_best: 最高分"));
        Assert.Contains(output, l => l.StartsWith("progress: 10 / 60"));
        Assert.True(PlayerPrefs.GetFloat("bestDist") > 5);
    }
}
