// A plain stand-in for the Unity engine: only the members that src/ calls, written from those
// callers, and the frame step and scene list that the start drives in the engine's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new();

        public GameObject() => Engine.objects.Add(this);

        /// <summary>
        /// Only sets the flag. Unity would also call OnEnable or OnDisable here.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Only an active object's behaviours get it.
        public void SendMessage(string methodName, object value)
        {
            if (activeSelf)
            {
                components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => behaviour.Call(methodName, value));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<Action> repeats = new();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            float due = Engine.time + time;
            repeats.Add(() =>
            {
                if (due <= Engine.time)
                {
                    due += repeatRate;
                    Call(methodName);
                }
            });
        }

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class Animator : Component
    {
        // The last trigger, for the scene to act on.
        public string trigger;

        /// <summary>
        /// Only records the name, unlike Unity's Animator, which also drives its state machine.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
    }

    public enum KeyCode
    {
        A = 'a', D = 'd', S = 's', W = 'w'
    }

    public static class Input
    {
        // Set by the start.
        public static readonly HashSet<KeyCode> held = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() =>
            File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new();

        public static int GetInt(string key) => Load().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Object> destroyed = new();
        internal static float time;

        // Start, Update, the repeating calls now due, the scene's contacts, then Destroy.
        public static void Step(float seconds, Action contacts = null)
        {
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviours.ForEach(behaviour => behaviour.Call("Update"));
            time += seconds;
            behaviours.ForEach(behaviour => behaviour.repeats.ForEach(repeat => repeat()));
            contacts?.Invoke();
            // Only GameObjects leave the list, so destroying a component removes nothing here,
            // while Unity would remove that component.
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings, set by the start.
        public static readonly Dictionary<string, Action> scenes = new();

        public static void LoadScene(string sceneName)
        {
            // Builds the scene at once, unlike Unity, which loads it in the next frame.
            var build = scenes[sceneName];
            Engine.objects.Clear();
            build();
        }
    }
}
