using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its boot, its scenes and its typed commands.</summary>
static class Play
{
    static string folder;

    /// <summary>Starts the game on a fresh save folder, runs the commands and returns what was printed.</summary>
    public static string Fresh(params string[] commands)
    {
        folder = Path.Combine(Path.GetTempPath(), "wave-fighter-tests", Guid.NewGuid().ToString());
        return Again(commands);
    }

    /// <summary>Starts the game again on the same save folder.</summary>
    public static string Again(params string[] commands)
    {
        UnityEngine.Random.InitState(7);
        Game.Boot(folder);
        return Run(commands);
    }

    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
                Game.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>A fresh save, changed by the given saves, then Play.</summary>
    public static string Level(Action save = null)
    {
        Fresh("wait 0.1");
        save?.Invoke();
        return Run("click Play", "wait 0.1");
    }

    public static string Text(string name) => Game.Find<Text>(name)?.text;

    public static T One<T>() where T : UnityEngine.Object => Assert.Single(UnityEngine.Object.FindObjectsOfType<T>());
}
