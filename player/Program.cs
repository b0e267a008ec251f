// The player: the host's part. It loads the main menu, then runs the frame loop from commands
// typed or piped in, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Help = "commands: press KEY | hold KEY | release KEY | wait SECONDS | click METHOD (KEY: "
        + "A, B, X, Q, W, Return, UpArrow, DownArrow, LeftArrow, RightArrow, Joystick1Button0 ...)";

    public static void Main()
    {
        Scenes.Register();
        Host.Load("MainMenu");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (!Run(line)) Console.WriteLine(Help);
        }
    }

    /// <summary>Carries out one command; false when the line can't be read.</summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length != 2) return false;
        var arg = words[1];
        KeyCode key;
        switch (words[0])
        {
            case "press" when Enum.TryParse(arg, out key):
                Host.KeyDown(key);
                Host.RunFrame();
                Host.KeyUp(key);
                Host.RunFrame();
                return true;
            case "hold" when Enum.TryParse(arg, out key):
                Host.KeyDown(key);
                return true;
            case "release" when Enum.TryParse(arg, out key):
                Host.KeyUp(key);
                return true;
            case "wait" when double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Host.Run(seconds);
                return true;
            case "click":
                var script = Host.Behaviours.FirstOrDefault(b => b.GetType().GetMethod(arg, Type.EmptyTypes) != null);
                script?.GetType().GetMethod(arg, Type.EmptyTypes).Invoke(script, null);
                return script != null;
        }
        return false;
    }
}
