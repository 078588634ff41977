// Stand-in for the Unity engine, which is not rebuilt here: saved values, sound, settings and the
// application, printing what they would do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static int GetInt(string key) => Player.prefs.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => Player.prefs[key] = value;

        public static void DeleteAll() => Player.prefs.Clear();
    }

    public class AudioSource : Component
    {
        /// <summary>The clip's length in seconds.</summary>
        public float length;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying => Time.time - playedAt < length;

        public void Play()
        {
            playedAt = Time.time;
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) => Console.WriteLine("open: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }
    }
}
