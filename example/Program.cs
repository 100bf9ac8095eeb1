// The start: a short run of the game on the engine stand-in. It registers a player, starts level 1
// from the menu, fights the level's enemies with the fire button, and prints what the game saved.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        TextWriter console = Console.Out;
        Console.SetOut(TextWriter.Null);

        var menu = Scenes.BuildMenu();
        Scenes.Run(1);
        menu.Register.NameSet.text = "Sara";
        menu.Register.RegisterSet();
        menu.Levels.LoadLevelManager(1);
        menu.Levels.LoadLevelSet(1);
        menu.Levels.LoadLevelStart();
        console.WriteLine("Registered " + PlayerPrefs.GetString("Name") + " with $" + PlayerPrefs.GetFloat("Money")
            + "; guns " + PlayerPrefs.GetInt("NumberGun") + "; scene asked for: " + SceneManager.LoadedScene);
        if (SceneManager.LoadedScene != 1) return;

        Host.Clear();
        var level = Scenes.BuildLevel();
        int frames = 0;
        for (; frames < 3000 && !level.Create.OkEndGame; frames++)
        {
            // The player has walked in to its cover spot when its agent stops.
            if (level.Nav.PlayerAI.isStopped && !level.Gun.OkFire)
            {
                // The reload animation's event, then out of cover, then the fire button again.
                if (level.Anim.GetInteger("Olaviyat") == 7)
                {
                    level.Gun.ReloadGunManage();
                    level.Nav.ChangeCover();
                }
                level.Nav.Fire();
            }
            Host.Frame(0.02f);
        }
        Scenes.Run(150);

        Console.SetOut(console);
        Console.WriteLine("Level 1 ended after " + frames * 0.02f + " s: won " + level.Create.OkSaveInFo
            + ", enemies killed " + PlayerPrefs.GetInt("EnemyDead") + ", player health " + level.Health.HealthNumber);
        Console.WriteLine("Saved: Money " + PlayerPrefs.GetFloat("Money") + ", stars 1Emtiyaz " + PlayerPrefs.GetInt("1Emtiyaz")
            + ", progress Level1 " + PlayerPrefs.GetInt("Level1"));
    }
}
