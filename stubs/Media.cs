// A stand-in for part of the Unity engine, not the engine: sprites, animators, sounds and UI
// elements. Nothing is drawn or heard; each change is printed as the screen would show it.

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        RuntimeAnimatorController controller;

        /// <summary>No playback is recorded here, so this stays at 0.</summary>
        public float playbackTime;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set => Show(ref controller, value, () => " controller " + value?.name);
        }
    }

    /// <summary>Plays a silent placeholder clip of length seconds; its clock stops while paused.</summary>
    public class AudioSource : Object
    {
        public float length = 3;
        double left, since;
        bool running, paused;

        public bool isPlaying => running && Host.Clock - since < left;

        public void Play()
        {
            Host.Print(name + " plays");
            left = length;
            since = Host.Clock;
            running = true;
            paused = false;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            Host.Print(name + " pauses");
            left -= Host.Clock - since;
            running = false;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            Host.Print(name + " resumes");
            since = Host.Clock;
            running = true;
            paused = false;
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>What Image and Text share: a colour.</summary>
    public class Graphic : Object
    {
        Color tint;

        public Color color
        {
            get => tint;
            set => Show(ref tint, value, () => " colour " + value);
        }
    }

    public class Image : Graphic
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set => Show(ref shown, value, () => " sprite " + value?.name);
        }
    }

    public class Text : Graphic
    {
        string shown;

        public string text
        {
            get => shown;
            set => Show(ref shown, value, () => ": " + value);
        }
    }
}

namespace UnityEngine.Audio
{
}

namespace UnityEngine.EventSystems
{
}
