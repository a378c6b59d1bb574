// Stand-in for the Unity player and its scenes: builds each scene in code, runs its scripts' frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameLength = 0.02f;
        public static bool quit;
        internal static int? pending;
        static List<GameObject> scene = new List<GameObject>();
        static HashSet<object> started = new HashSet<object>();

        static void Main()
        {
            Console.WriteLine(Load(0));
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Run(line));
            }
            PlayerPrefs.Save();
        }

        public static string Load(int index)
        {
            if (index < 0 || index > 7)
            {
                Console.WriteLine("Scene " + index + " couldn't be loaded: it is not in the build");
                return Screen();
            }
            Application.loadedLevel = index;
            scene.Clear();
            started.Clear();
            // No OnEnable is sent to the new scene's scripts, while Unity sends OnEnable to active
            // scripts when a scene loads.
            if (index == 0)
            {
                Add(New("MenuManager"), new MenuManager()).levelselectionpanel.SetActive(false);
            }
            else
            {
                GameManager game = Add(New("GameManager"), new GameManager { timeValue = 60, LevelNum = index });
                Add(game.parkingSign, new ParkingSign());
            }
            Frame();
            return Screen();
        }

        public static string Run(string command)
        {
            string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = Carry(word);
            if (frames < 0)
            {
                return "usage: click METHOD | key KEYCODE | wait SECONDS | set FIELD VALUE";
            }
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
            return Screen();
        }

        internal static void Send(object target, string message)
        {
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }

        static int Carry(string[] word)
        {
            string verb = word.Length == (word.FirstOrDefault() == "set" ? 3 : 2) ? word[0] : "";
            MonoBehaviour owner = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().FirstOrDefault(s => verb == "click"
                && s.GetType().GetMethod(word[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null || verb == "set" && s.GetType().GetField(word[1]) != null);
            if (verb == "click" && owner != null)
            {
                owner.GetType().GetMethod(word[1]).Invoke(owner, null);
                return 1;
            }
            if (verb == "key" && Enum.TryParse(word[1], out KeyCode key) && Enum.IsDefined(key))
            {
                Input.held = key;
                return 1;
            }
            if (verb == "wait" && float.TryParse(word[1], CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            {
                return (int)Math.Round(seconds / FrameLength);
            }
            if (verb == "set" && owner != null)
            {
                FieldInfo field = owner.GetType().GetField(word[1]);
                try
                {
                    field.SetValue(owner, Convert.ChangeType(word[2], field.FieldType, CultureInfo.InvariantCulture));
                    return 1;
                }
                catch (SystemException)
                {
                }
            }
            return -1;
        }

        static void Frame()
        {
            foreach (GameObject go in scene.Where(g => g.activeSelf))
            {
                foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>())
                {
                    // Start is sent just before a script's own first Update in this same pass, so
                    // a later script's Start can follow an earlier script's Update; Unity runs
                    // every pending Start before any Update of that frame.
                    if (started.Add(script))
                    {
                        Send(script, "Start");
                    }
                    Send(script, "Update");
                }
            }
            Input.held = null;
            if (pending != null)
            {
                int index = pending.Value;
                pending = null;
                Load(index);
            }
        }

        static GameObject New(string name)
        {
            GameObject go = new GameObject { name = name };
            scene.Add(go);
            return go;
        }

        static T Add<T>(GameObject go, T script)
        {
            go.components.Add(script);
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                Type type = field.FieldType;
                if (type == typeof(Sprite))
                {
                    field.SetValue(script, new Sprite { name = field.Name });
                }
                else if (type == typeof(GameObject) || type == typeof(Text) || type == typeof(Image))
                {
                    GameObject part = New(field.Name);
                    part.components.Add(type == typeof(Text) ? new Text() : new Image());
                    field.SetValue(script, type == typeof(GameObject) ? part : part.components[0]);
                }
            }
            return script;
        }

        static string Screen()
        {
            return "scene " + Application.loadedLevel + ":" + string.Concat(scene.Where(g => g.activeSelf).Select(Show));
        }

        static string Show(GameObject go)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            string shown = text != null ? "\"" + text.text + "\""
                : image?.fillAmount < 1 ? image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : image?.sprite?.name;
            return " " + go.name + (shown != null ? "=" + shown : "");
        }
    }
}
