// Stand-in for Unity's Time, Debug, Application, PlayerPrefs, Input, GUI, Screen, Handheld, JsonUtility and attributes (engine, not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    // Time follows Host.Frame's steps, not the wall clock.
    public static class Time
    {
        internal static double timeD;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// unscaledDeltaTime is always deltaTime in this stub, which has no Time.timeScale, unlike
        /// Unity, where only deltaTime is scaled.
        /// </summary>
        public static float unscaledDeltaTime => deltaTime;
        public static float time => (float)timeD;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            deltaTime = dt;
            timeD += dt;
            frameCount++;
        }
        internal static void Clear() { timeD = 0; deltaTime = 0; frameCount = 0; }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, $"{e.GetType().Name}: {e.Message}", e.StackTrace ?? "", e.ToString());

        static void Write(LogType type, object message, string stack = "", string shown = null)
        {
            var s = message?.ToString() ?? "Null";
            var prefix = type switch { LogType.Warning => "[Warning] ", LogType.Error => "[Error] ", LogType.Exception => "[Exception] ", _ => "" };
            Console.Out.WriteLine(prefix + (shown ?? s));
            Application.Raise(s, stack, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string c, string s, LogType t) => logMessageReceived?.Invoke(c, s, t);

        static string persistent;
        public static string persistentDataPath
        {
            get
            {
                // The default path is a folder in the user's home directory, created on each read,
                // unlike Unity, which picks a per-application folder for each platform.
                var p = persistent ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".musclegame");
                Directory.CreateDirectory(p);
                return p;
            }
            set => persistent = value;
        }
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static bool isEditor => false;
        // A local network by default; the host may set another state to play the device going offline.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void Quit() => Host.QuitRequested = true;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    // One JSON file in persistentDataPath, read on first use, written by Save (and Host.Quit).
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> D
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                        data[p.Name] = p.Value.Type switch { JTokenType.Integer => (int)p.Value, JTokenType.Float => (float)p.Value, _ => (object)(string)p.Value };
                return data;
            }
        }
        public static void SetInt(string key, int value) => D[key] = value;
        public static void SetFloat(string key, float value) => D[key] = value;
        public static void SetString(string key, string value) => D[key] = value ?? "";
        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void DeleteAll() => D.Clear();
        public static void Save() { if (data != null) File.WriteAllText(FilePath, JsonConvert.SerializeObject(data, Formatting.Indented)); }
        internal static void Drop() => data = null;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public static class GUI
    {
        /// <summary>
        /// GUI.Button draws nothing in this stub. It returns true only when Host.gui's Remove finds
        /// the button text, and removing it means one entry answers one call. Unity draws the
        /// button and returns true on the frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => Host.gui.Remove(text);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1080 by 1920 in this stub, unlike Unity, which reports the
        /// current screen or window size in pixels.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Handheld
    {
        /// <summary>
        /// Vibrate only writes a log line in this stub, unlike Unity, which vibrates the device
        /// where the hardware supports it.
        /// </summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    // Hands on to Newtonsoft.Json with Unity's rule: the fields Unity serializes, no properties.
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new() { ContractResolver = new Fields(), ReferenceLoopHandling = ReferenceLoopHandling.Serialize };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);

        sealed class Fields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t) => Clone.Fields(t).Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization ms)
            {
                var p = base.CreateProperty(m, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
