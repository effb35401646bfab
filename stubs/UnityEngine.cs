// Stand-in for the Unity engine: what the game's scripts call, a frame clock and a scene reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<Object> scene = new();

        public string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Returns the first added component of the type with no check for inactive objects, which
        /// Unity skips.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object => scene.OfType<T>().FirstOrDefault();

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Component : Object
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Time.Resume(routine);
    }

    public class GameObject : Object
    {
        public GameObject(string name) => this.name = name;

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            scene.Add(component);
            component.Call("Awake");
            return component;
        }
    }

    public record WaitForSeconds(float seconds);

    public record struct Color(float r, float g, float b)
    {
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
    }

    public class HideInInspector : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Load() =>
            File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new();

        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;

        /// <summary>
        /// Each call rewrites the whole file, where Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value.ToString();
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Time
    {
        static float time;
        internal static Dictionary<IEnumerator, float> routines = new();

        /// <summary>
        /// Fixed here, where Unity gives the length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;

        internal static void Resume(IEnumerator routine)
        {
            routines.Remove(routine);
            if (routine.MoveNext())
            {
                routines[routine] = time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }

        public static void Advance(float seconds)
        {
            for (int n = (int)Math.Round(seconds / deltaTime); n > 0; n--)
            {
                time += deltaTime;
                foreach (var behaviour in Object.scene.OfType<MonoBehaviour>().Where(b => !b.started).ToList())
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                foreach (var routine in routines.Where(r => r.Value < time + 0.001f).ToList())
                {
                    Resume(routine.Key);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The name is ignored: this stub only empties the object list and pending coroutines,
        /// where Unity loads the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Object.scene.Clear();
            Time.routines.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }

    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        float current;

        // Read within the range, as Unity keeps it, also after the range changes.
        public float value { get => Math.Clamp(current, minValue, maxValue); set => current = value; }
    }
}
