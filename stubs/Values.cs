// A stand-in for part of the Unity engine, not the engine: its value types, keys, random numbers,
// log and saved preferences, only as far as the game's scripts and the player use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Vectors, colours, key codes, seedable random floats, a printed log and preferences loaded
    /// from and saved to a text file.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    /// <summary>
    /// Prints as Color { r = 1, g = 0, b = 0, a = 1 }, unlike Unity's RGBA(...) form.
    /// </summary>
    public record struct Color(float r, float g, float b, float a = 1);

    public enum KeyCode
    {
        A, B, Q, W, X, Return, UpArrow, DownArrow, LeftArrow, RightArrow,
        Joystick1Button0, Joystick1Button1, Joystick1Button3, Joystick1Button5, Joystick1Button8,
        Joystick1Button9, Joystick1Button10, Joystick1Button11
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>A float from min to max, both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print("log: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, unlike Unity, which keeps it in the attribute's header
        /// field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>Floats and ints kept apart; Save writes them to playerprefs.txt in the working folder, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        const string File = "playerprefs.txt";
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        static PlayerPrefs()
        {
            if (!System.IO.File.Exists(File)) return;
            foreach (var parts in System.IO.File.ReadAllLines(File).Select(line => line.Split(' ')))
            {
                if (parts[0] == "float") floats[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                else ints[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static bool HasKey(string key) => floats.ContainsKey(key) || ints.ContainsKey(key);

        public static float GetFloat(string key) => floats.GetValueOrDefault(key);

        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

        public static void SetFloat(string key, float value) => floats[key] = value;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll()
        {
            floats.Clear();
            ints.Clear();
        }

        public static void Save() => System.IO.File.WriteAllLines(File,
            floats.Select(p => FormattableString.Invariant($"float {p.Key} {p.Value}"))
                .Concat(ints.Select(p => FormattableString.Invariant($"int {p.Key} {p.Value}"))));
    }
}
