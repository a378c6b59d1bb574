// Stand-in for the Unity engine's API, with only the members that the game's scripts call; stubs/Player.cs runs them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        internal string name;
        internal List<object> components = new List<object>();

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                components.ForEach(c => Player.Send(c, value ? "OnEnable" : "OnDisable"));
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Sprite
    {
        internal string name;
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Fixed at 0.02 seconds times timeScale, while Unity measures the real length of each
        /// frame.
        /// </summary>
        public static float deltaTime => Player.FrameLength * timeScale;
    }

    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs = File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static int GetInt(string key)
        {
            prefs.TryGetValue(key, out int value);
            return value;
        }

        public static void Save()
        {
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Player.pending = index;
        }

        public static void Quit()
        {
            // This only sets a flag that ends Main's command loop, while Unity closes the
            // application.
            Player.quit = true;
        }

        public static void OpenURL(string url)
        {
            // This prints the URL instead of opening it as Unity does.
            Console.WriteLine(url);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? held;

        public static bool GetKeyDown(KeyCode key)
        {
            return held == key;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }

    public class Image
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0, 1); }
        }
    }
}
