// Test helper: starts the program as Program.Main does and drives it with the start's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static bool registered;
    /// <summary>The engine's console of this run.</summary>
    public static StringWriter Log;

    /// <summary>A first start of the game, with Random seeded: the menu is loaded and has run a frame.</summary>
    public static void Start(int seed = 1)
    {
        if (!registered)
        {
            Host.Register();
            registered = true;
        }
        Log = new StringWriter();
        Console.SetError(Log);
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(seed);
        Engine.QuitRequested = false;
        Time.timeScale = 1;
        touchcontrolScript.jump = false;
        Engine.Load(0);
        Engine.Frame();
    }

    /// <summary>Runs commands as typed and returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Host.Execute(command, output);
        }
        return output.ToString();
    }

    public static string Screen => Do("show");

    /// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
    public static void Until(Func<bool> condition, float seconds = 120)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < seconds * 60, "condition not met in " + seconds + " s");
            Engine.Frame();
        }
    }

    /// <summary>Chooses game module 1..3 quick (bet 0) or with stake button bet, starts it and stops right after the scene loads.</summary>
    public static void Game(int module, int bet = 0)
    {
        Do("GameModules " + module, bet == 0 ? "QuickMode " + module : "BetMode " + module);
        if (bet != 0)
        {
            Do("SelectBet " + bet);
        }
        Do("startgame");
        Until(() => Application.loadedLevel == module + 1, 8);
    }

    public static T Ui<T>() where T : class
    {
        return Host.ui as T;
    }
}
