using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the player does: scenes as player/ builds them, driven by its commands.</summary>
static class Play
{
    public static StringWriter Log;

    /// <summary>Loads the scene from empty saved progress but the given floats, and runs its first frame.</summary>
    public static void Start(string scene, params (string key, float value)[] saved)
    {
        Scenes.Register();
        Host.Output = Log = new StringWriter();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetFloat(key, value);
        }
        Time.timeScale = 1;
        UnityEngine.Random.InitState(1);
        Host.Load(scene);
        Host.RunFrame();
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.True(Program.Run(command), command);
        }
    }

    /// <summary>Runs frames until the condition holds, failing after the given game time.</summary>
    public static void Until(Func<bool> condition, double seconds = 300)
    {
        for (double left = seconds; !condition(); left -= Host.Step)
        {
            Assert.True(left > 0, "not reached in time");
            Host.RunFrame();
        }
    }

    public static T Get<T>() where T : MonoBehaviour => Host.Behaviours.OfType<T>().Single();

    public static bool Saw(string line) => Log.ToString().Contains("] " + line + Environment.NewLine);
}
