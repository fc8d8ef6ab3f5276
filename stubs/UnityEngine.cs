// Stand-in for the Unity engine, not Unity: the members the scripts and the start call. It prints what a player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object { public string name; }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Coroutines of every behaviour share this one static table, which only LoadLevel empties;
        /// Unity ties them to their behaviour and stops them when its object is destroyed or
        /// deactivated.
        /// </summary>
        internal static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

        public void StartCoroutine(IEnumerator routine)
        {
            routines[routine] = 0;
            Resume(routine);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) routines.Remove(routine);
            else if (routines.ContainsKey(routine)) routines[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class GameObject : Object
    {
        // Not Unity's: the objects of the loaded scene.
        public static List<GameObject> scene = new List<GameObject>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value != activeSelf) Console.WriteLine(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        /// <summary>
        /// A method no script has is skipped silently, whereas Unity's SendMessage by default logs
        /// an error when no receiver is found.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, value == null ? null : new[] { value });
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Animator : Behaviour { }
    public class Collider : Component { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Quaternion { public float x, y, z, w; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory for the process and are emptied by DeleteAll; Unity writes
        /// them to persistent storage.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        /// The scene list is just emptied and no objects of the named level are created here,
        /// unlike Unity, which loads the level's objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            MonoBehaviour.routines.Clear();
            loadedLevelName = name;
            Console.WriteLine("load " + name);
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime, time;

        // Not Unity's: the start moves the clock on one step, sending Update and resuming the coroutines that are due.
        public static void Step(float seconds)
        {
            deltaTime = seconds;
            time += seconds;
            foreach (var g in GameObject.scene.ToList())
                if (g.activeSelf && GameObject.scene.Contains(g)) g.SendMessage("Update");
            foreach (var routine in MonoBehaviour.routines.Where(r => r.Value <= time).Select(r => r.Key).ToList())
                if (MonoBehaviour.routines.ContainsKey(routine)) MonoBehaviour.Resume(routine);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value;
        public string text { get => value; set { this.value = value; Console.WriteLine(name + " text:" + value); } }
    }
}
