using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and nothing saved; the scenes come from the example's builder.
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
        Host.Clear();
        PlayerPrefs.DeleteAll();
    }

    protected static T Make<T>(string name = "Object") where T : Component, new() { return Scenes.Make<T>(name); }

    protected static void Run(int frames) { Scenes.Run(frames); }

    // What the game logged while the action ran.
    protected static string Logged(Action action)
    {
        var log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    // What the menu saves for level 1: its number and the guns chosen for it.
    protected static void ChooseLevel(params string[] guns)
    {
        PlayerPrefs.SetInt("NumberLevel", 1);
        PlayerPrefs.SetInt("NumberGun", guns.Length);
        foreach (string gun in guns) PlayerPrefs.SetString("Select" + gun, "SelectToGame");
    }

    // A level whose player has been shown (as FadeMap does) and has walked in to its first cover spot.
    protected static Scenes.Level StartLevel(params string[] guns)
    {
        ChooseLevel(guns);
        var level = Scenes.BuildLevel();
        level.Intro.OkStart = false;
        level.Player.SetActive(true);
        Run(40);
        return level;
    }

    // An enemy standing at its spot on the camera's centre line.
    protected static GameObject PlaceEnemy(Scenes.Level level, float z)
    {
        GameObject enemy = UnityEngine.Object.Instantiate(level.Enemy, new Vector3(1, 0, z), Quaternion.identity);
        enemy.GetComponent<AiEnemy>().Target = Scenes.Spot("Spot", 1, 0, z);
        return enemy;
    }
}
