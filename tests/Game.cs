using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one scene of the test run, loaded and started as the example does; the pages are singletons
/// over it.
/// </summary>
public static class Game
{
    private static GameMainScript s_game;

    public static GameMainScript Main
    {
        get
        {
            if (s_game == null)
            {
                s_game = Program.Start();
            }
            return s_game;
        }
    }

    /// <summary>
    /// Each input as a line of the example (Program.Play). Returns what was written to the
    /// console.
    /// </summary>
    public static string Play(params string[] astrInputs)
    {
        return Capture(() =>
        {
            foreach (string strInput in astrInputs)
            {
                Program.Play(Main, strInput);
            }
        });
    }

    public static string Capture(Action action)
    {
        TextWriter writerConsole = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(writerConsole);
        }
        return writer.ToString();
    }

    /// <summary>
    /// Back to a fresh rule page, whatever the last test left.
    /// </summary>
    public static void Home()
    {
        GameMainScript game = Main;
        if (GameObject.Find("RulePanel") == null)
        {
            Singleton<GameUISettingPage>.Instance.SetProc(1);
            game.Update();
        }
        GameObject.Find("LevelSettingPanel")?.SetActive(false);
        SingletonA<GameUIResultPage>.Instance.Close();
        Singleton<GameUIRulePage>.Instance.StartShow();
    }

    /// <summary>
    /// The shown object of that name, or null.
    /// </summary>
    public static T Shown<T>(string strName) where T : Component
    {
        return GameObject.Find(strName)?.GetComponent<T>();
    }
}
