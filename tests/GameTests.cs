// Plays the game's scenes through the start program's builders and the engine stand-in, one test a
// job, from a fresh save, at game time 0 and with the start program's random seed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for every test method, so the constructor resets the shared engine,
/// save and time state before each test and Dispose unhooks the output. Tests run one at a time
/// because that state is static and shared.
/// </summary>
public class GameTests : IDisposable
{
    readonly List<string> output = new List<string>();

    public GameTests()
    {
        Scenes.Register();
        Engine.Frame();
        PlayerPrefs.DeleteAll();
        Random.InitState(1);
        typeof(Time).GetProperty("time").SetValue(null, 0f);
        Time.timeScale = 1;
        Engine.Output += output.Add;
    }

    public void Dispose() => Engine.Output -= output.Add;

    /// <summary>Lets game time pass frame by frame, as the start program's `wait` does.</summary>
    static void Wait(float seconds)
    {
        // Each frame counts as 0.02 seconds and the count is rounded, so Wait(3) runs 150 frames,
        // Wait(0.5f) runs 25 and Wait(0.1f) runs 5.
        for (int i = 0; i < Math.Round(seconds / 0.02); i++) Engine.Frame();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Throws a NullReferenceException when no active object carries the Player tag, because the
    /// lookup then returns null.
    /// </summary>
    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;

    /// <summary>Starts a run and waits for the boss's intro to start the player.</summary>
    static control Run()
    {
        Load("scene01");
        Wait(3);
        return Find<control>();
    }

    /// <summary>
    /// The clone is placed `ahead` units further along z than the player, with no rotation: with
    /// the player at z 10, Spawn(p, 3) puts it at z 13.
    /// </summary>
    static GameObject Spawn(GameObject prefab, float ahead) =>
        Object.Instantiate(prefab, Player.position + new Vector3(0, 0, ahead), Quaternion.identity);

    /// <summary>
    /// The handler is looked up again for the release. Hold(1) is a press, then 50 frames, then a
    /// release, then one more frame, so the caller reads state a frame after the release.
    /// </summary>
    static void Hold<T>(float seconds) where T : Component, IPointerDownHandler, IPointerUpHandler
    {
        Find<T>().OnPointerDown(new PointerEventData());
        Wait(seconds);
        Find<T>().OnPointerUp(new PointerEventData());
        Engine.Frame();
    }

    [Fact]
    public void LogoLeadsThroughTheLoadingPercentageToTheMenu()
    {
        Load("logo");
        Wait(6);
        Assert.True(output.IndexOf("loadText: 加载中  100%") < output.IndexOf("[scene] scene00"));
        Assert.Contains("best: 0/60", output);
    }

    [Fact]
    public void MenuUpgradeSpendsGoldOrAsksForMore()
    {
        Load("scene00");
        Wait(0.1f);
        main00 menu = Find<main00>();
        // A fresh save has no gold, so the first upgrade is refused. After money(), a single
        // upgrade leaves gold at 0 and level at 1.
        menu.upgrade();
        Assert.Contains("planName: 你需要更多的金币!", output);
        menu.money();
        menu.upgrade();
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        menu.delet();
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        menu.play();
        Engine.Frame();
        Assert.Contains("[scene] scene01", output);
    }

    [Fact]
    public void FastDrainsEnergySlowRefillsItAndRushNeedsMoreThanAThird()
    {
        control player = Run();
        Hold<buttonFast>(1);
        float drained = player.energyUI.value;
        Assert.InRange(drained, 0.4f, 0.6f);
        // The two presses together may cost only 0.3. With drained near 0.5, one rush leaves about
        // 0.2, which is under a third, so the second press must change nothing.
        Find<Button_rush>().OnPointerDown(new PointerEventData());
        Find<Button_rush>().OnPointerDown(new PointerEventData());
        float rushed = player.energyUI.value;
        Assert.Equal(drained - 0.3f, rushed, 0.001f);
        Hold<buttonSlow>(1);
        Assert.True(player.energyUI.value > rushed);
        Assert.Contains("progress: 3 / 60", output);
        Assert.InRange(Camera.main.transform.position.z - Player.position.z, -3, 3);
        // Each pass presses both steering keys and releases them in the order pressed, first D
        // then A and then the reverse, one frame per change. After either order, speedTemp must be
        // back at speed.
        foreach (var (first, second) in new[] { (KeyCode.D, KeyCode.A), (KeyCode.A, KeyCode.D) })
        {
            foreach (var (key, down) in new[] { (first, true), (second, true), (first, false), (second, false) })
            {
                Input.Set(key, down);
                Engine.Frame();
            }
            Assert.Equal(player.speed, player.speedTemp);
        }
    }

    [Fact]
    public void IdlePlayerIsCaughtAndGoldIsBanked()
    {
        // The scene is loaded without Run's wait and gets no input at all. By 8 seconds the danger
        // object must be active. By 25 seconds the best line, a progress of 10 of 60 and a saved
        // best above 5 must all be present.
        Load("scene01");
        GameObject danger = GameObject.FindGameObjectWithTag("dangerUI");
        Wait(8);
        Assert.True(danger.activeSelf);
        Wait(17);
        Assert.Contains(output, l => l.StartsWith("over_best: 最高分"));
        Assert.Contains(output, l => l.StartsWith("progress: 10 / 60"));
        Assert.True(PlayerPrefs.GetFloat("bestDist") > 5);
    }

    [Fact]
    public void ObstaclesSpawnAheadAndTheirPartsKill()
    {
        control player = Run();
        Assert.Equal(60, Find<endPoint>().transform.position.z);
        // enemy[3], placed 3 units ahead, must leave retry hidden after 3 seconds with a zhangai
        // object still ahead of the player. enemy[0], placed 1 unit ahead, must bring retry up
        // within 0.5 seconds.
        Spawn(Find<createAI>().enemy[3], 3);
        Wait(3);
        Assert.False(player.buttonRetry.activeSelf);
        Assert.Contains(GameObject.FindGameObjectsWithTag("zhangai"), o => o.transform.position.z > Player.position.z);
        Spawn(Find<createAI>().enemy[0], 1);
        Wait(0.5f);
        Assert.True(player.buttonRetry.activeSelf);
    }

    [Fact]
    public void RescuedVillagersPayGoldAndTalk()
    {
        Run();
        // The first villager must bring the run's gold to 3. The second, from createAI, must bring
        // it to 5 and also write its talk line.
        Spawn(Find<createSurvival>().survival, 0.3f);
        Wait(0.5f);
        Assert.Contains("run_gold: 3", output);
        Spawn(Find<createAI>().survival, 0.3f);
        Wait(1);
        Assert.Contains("run_gold: 5", output);
        Assert.Contains("talk: 救命啊!", output);
    }

    [Fact]
    public void PetCostsHundredGoldAndCarriesThePlayerForItsTime()
    {
        // Exactly 100 gold is set, so the pet's price leaves 0. The ride must then carry the
        // player more than 12 units in 3 seconds, over 4 a second, and by 6 seconds the pet must
        // have no parent.
        PlayerPrefs.SetInt("gold", 100);
        Run();
        Find<createAI>().button_pet();
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Wait(1);
        float start = Player.position.z;
        Wait(3);
        Assert.True(Player.position.z - start > 12);
        Wait(2);
        Assert.Null(Find<petAI>().transform.parent);
    }

    [Fact]
    public void FastCrossingOfARatingZoneGivesGoldAndAPause()
    {
        control player = Run();
        GameObject obstacle = Spawn(Find<createAI>().enemy[1], 2);
        // Fast is pressed and never released. Frames run until the player passes the obstacle's z,
        // and the loop never ends if that never happens.
        Find<buttonFast>().OnPointerDown(new PointerEventData());
        while (Player.position.z < obstacle.transform.position.z) Engine.Frame();
        // Rush is pressed once the player is past the obstacle. Frames then run until the first
        // run_gold line, and positions are taken at that moment.
        Find<Button_rush>().OnPointerDown(new PointerEventData());
        float energy = player.energyUI.value;
        while (!output.Exists(line => line.StartsWith("run_gold"))) Engine.Frame();
        Transform boss = Find<boss>().transform;
        slider_pingjia slider = Find<slider_pingjia>();
        float z = Player.position.z, bossZ = boss.position.z;
        Assert.True(slider.timeUI.value > 0);
        Assert.Equal(21, slider.transform.localPosition.y);
        // For the next 0.6 seconds the player and boss must be held still, the rating slider moved
        // off to y -300 and energy refilled. After another 0.6 seconds both must be moving again.
        Wait(0.6f);
        Assert.Equal(z, Player.position.z);
        Assert.Equal(bossZ, boss.position.z);
        Assert.Equal(-300, slider.transform.localPosition.y);
        Assert.True(player.energyUI.value > energy);
        Wait(0.6f);
        Assert.True(Player.position.z > z && boss.position.z > bossZ);
        Assert.False(player.buttonRetry.activeSelf);
    }

    /// <summary>The README's second run: a pet ride and a dash reach the goal from the logo.</summary>
    [Fact]
    public void WinningRunBanksGoldAndAdvancesTheStage()
    {
        // Only fixed waits are used: the menu after 6 seconds, then money and play, the pet after
        // 7 seconds, a 1-second fast hold after 14 more, and 12 seconds to reach the goal.
        Load("logo");
        Wait(6);
        Find<main00>().money();
        Engine.Frame();
        Find<main00>().play();
        Engine.Frame();
        Wait(7);
        Find<createAI>().button_pet();
        Engine.Frame();
        Wait(14);
        Hold<buttonFast>(1);
        Wait(12);
        Assert.Contains("win_stage: 草地", output);
        Assert.Equal(1, PlayerPrefs.GetInt("plantNum"));
        Assert.True(PlayerPrefs.GetInt("gold") > 0);
    }

    [Fact]
    public void OverPanelSavesOnlyAStrictlyBetterBestAndKeepsTheLastStage()
    {
        Load("scene01");
        Wait(0.1f);
        overUI panel = Find<overUI>();
        Assert.Equal(10, panel.GetComponent<Canvas>().sortingOrder);
        // A dist equal to the saved best of 20 is not a record, so newRecord stays off at x -1270.
        // After a reload, 21 brings it to about 0 and is saved.
        PlayerPrefs.SetFloat("bestDist", 20);
        panel.dist = 20;
        panel.over();
        Wait(3);
        Assert.Equal(-1270, panel.newRecord.transform.localPosition.x);
        Load("scene01");
        Wait(0.1f);
        panel = Find<overUI>();
        panel.dist = 21;
        panel.over();
        Wait(3);
        Assert.InRange(panel.newRecord.transform.localPosition.x, -1, 1);
        Assert.Equal(21, PlayerPrefs.GetFloat("bestDist"));
        PlayerPrefs.SetInt("plantNum", 2);
        panel.gold = 5;
        // win is called twice but must count once: plantNum goes from 2 to 3 and the 5 gold is
        // added a single time. Starting from 4, plantNum stays at 4.
        panel.win();
        panel.win();
        Assert.Equal(3, PlayerPrefs.GetInt("plantNum"));
        Assert.Equal(5, PlayerPrefs.GetInt("gold"));
        Load("scene01");
        Wait(0.1f);
        PlayerPrefs.SetInt("plantNum", 4);
        Find<overUI>().win();
        Assert.Equal(4, PlayerPrefs.GetInt("plantNum"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundTogglesItsLabel()
    {
        Load("scene01");
        Wait(0.1f);
        overUI panel = Find<overUI>();
        panel.stop();
        Assert.Equal(0, Time.timeScale);
        panel.resume();
        Assert.Equal(1, Time.timeScale);
        panel.sound();
        panel.sound();
        // Indexing from the end, the two toggles must write their two labels as the last two
        // lines, in that order.
        Assert.Equal("sound: 声音 关", output[^2]);
        Assert.Equal("sound: 声音 开", output[^1]);
        panel.stop();
        panel.back();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PracticeHitsLowerTheEnemyHealthAndDashesEndOnTheHeldKey()
    {
        Load("practice");
        Input.Set(KeyCode.W, true);
        Wait(3);
        Input.Set(KeyCode.W, false);
        Assert.Equal(60, Find<HPAI>().HP);
        // A dash eases to the held key's target when it ends: back while S is held, and a stop
        // with no key.
        Wait(2);
        // S is pressed a frame before J. While both are held, the player's z must fall over half a
        // second.
        foreach (KeyCode key in new[] { KeyCode.S, KeyCode.J })
        {
            Input.Set(key, true);
            Engine.Frame();
        }
        Wait(2);
        float z = Player.position.z;
        Wait(0.5f);
        Assert.True(Player.position.z < z);
        // S is released, J is released and J is pressed again, one frame each. Once J is released
        // too, the player must be still after 2 seconds.
        foreach (var (key, down) in new[] { (KeyCode.S, false), (KeyCode.J, false), (KeyCode.J, true) })
        {
            Input.Set(key, down);
            Engine.Frame();
        }
        Input.Set(KeyCode.J, false);
        Wait(2);
        z = Player.position.z;
        Wait(0.5f);
        Assert.Equal(z, Player.position.z);
    }

    [Fact]
    public void SdkManagerStaysOneAcrossLoadsAndOnlyLogsOffAndroid()
    {
        Load("logo");
        Wait(0.1f);
        // A second load of the logo scene must find the same SDKManager, not a new one.
        SDKManager first = Find<SDKManager>();
        Load("logo");
        Wait(0.1f);
        Assert.Same(first, Find<SDKManager>());
        SDKManager.GetInstance().AdShowRequest_Unity(1, 2);
        Assert.Contains(output, l => l.StartsWith("调用广告了"));
        Input.Set(KeyCode.Escape, true);
        Engine.Frame();
        Input.Set(KeyCode.Escape, false);
        Assert.NotNull(Find<SDKManager>());
    }

    class Music : SingletonMonoBehavior<Music> { }

    class Settings : ISingleton { }

    [Fact]
    public void SingletonsKeepOneInstance()
    {
        Music first = new GameObject("music").AddComponent<Music>();
        Music second = new GameObject("music").AddComponent<Music>();
        // After one frame, the first Music must still be the instance and the second must be
        // destroyed. Its bool conversion is false only when it is null or destroyed.
        Engine.Frame();
        Assert.Same(first, Music.Instance);
        Assert.False(second);
        Assert.Same(SingletonHW<Settings>.Instance, SingletonHW<Settings>.Instance);
    }
}
