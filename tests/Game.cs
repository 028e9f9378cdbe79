/*
 * Test harness that resets shared static state, builds a fresh scene and drives the game while
 * capturing console output. Start and Do both run their work through Output, and Data, UI and Find
 * read the live game afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, from a fresh scene and (unless given) a fresh save folder.
/// </summary>
static class Game
{
    public static string Start(string folder = null, Action beforeHome = null)
    {
        Engine.Unload();
        // A new temp folder for each start keeps earlier saves out, and nulling the private static
        // myGameData drops data held from a previous test.
        Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
        typeof(SaveManager).GetField("myGameData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UIManager.isPlayingMiniGame = false;
        SceneBuilder.Build();
        return Output(() =>
        {
            Engine.Load();
            // beforeHome runs after Engine.Load and before Engine.Run(2), so a test can change
            // data before the first run.
            beforeHome?.Invoke();
            Engine.Run(2);
        });
    }

    /// <summary>
    /// Runs the start's commands and returns what they printed.
    /// </summary>
    public static string Do(params string[] commands)
    {
        return Output(() => Array.ForEach(commands, Commands.Run));
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so an action that throws does not leave later output captured.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameData Data
    {
        get { return SaveManager.getGameData(); }
    }

    public static UIManager UI
    {
        get { return UIManager.getInstance; }
    }

    public static T Find<T>() where T : Component
    {
        return Engine.Live<T>().First();
    }
}
