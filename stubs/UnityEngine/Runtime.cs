// Stand-in for the rest of the Unity runtime that the scripts call (not Unity's code): time,
// screen, input, platform, log, PlayerPrefs, Resources, audio, animator, gradient, scene loading
// and the Android Java bridge. Host members: the public static fields of Screen, Input,
// Application and Time, PlayerPrefs.file, Resources.Add and SceneManager.AddScene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public const float step = 1f / 30f;

        public static float deltaTime { get { return step * timeScale; } }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        // Host: the touch (mouse button 0), where it is, and the key released this frame.
        public static bool touching;
        public static Vector3 mousePosition;
        public static KeyCode keyUp;

        public static bool GetMouseButton(int button) { return button == 0 && touching; }

        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == keyUp; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        /// <summary>Host: the file that keeps the preferences between runs; null keeps them in memory.</summary>
        public static string file
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key) { string value; return Values.TryGetValue(key, out value) ? value : ""; }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host: registers an asset; a GameObject becomes a prefab, outside every scene.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject) Engine.MakeAsset((GameObject)asset);
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object { Object asset; return assets.TryGetValue(path, out asset) ? asset as T : null; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("play " + clip.name); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Canvas : Behaviour
    {
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(new Color(1f, 1f, 1f), 0f) };

        public Color Evaluate(float time)
        {
            var keys = colorKeys.OrderBy(k => k.time).ToArray();
            if (time <= keys[0].time) return keys[0].color;
            if (time >= keys[keys.Length - 1].time) return keys[keys.Length - 1].color;
            var after = keys.First(k => k.time >= time);
            var before = keys.Last(k => k.time <= time);
            float f = after.time > before.time ? (time - before.time) / (after.time - before.time) : 0f;
            Color a = before.color, b = after.color;
            return new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool allowSceneActivation = true;
    }

#if UNITY_ANDROID
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>The activity's moveTaskToBack sends the app to the background, as on a device.</summary>
        public T Call<T>(string method, params object[] args)
        {
            if (className == "activity" && method == "moveTaskToBack")
            {
                Engine.SendToAll("OnApplicationPause", true);
                return (T)(object)true;
            }
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field)
        {
            if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return (T)(object)new AndroidJavaObject("activity");
            return default(T);
        }
    }
#endif
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Host: the builder that lays out a scene, as its scene file would.</summary>
        public static void AddScene(string name, Action build) { Engine.scenes[name] = build; }

        public static void LoadScene(string name) { Engine.sceneToLoad = name; }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.loading.Add(op);
            return op;
        }
    }
}
