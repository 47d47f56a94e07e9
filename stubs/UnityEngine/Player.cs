// Stand-in for Unity's player services: scenes, Application, PlayerPrefs, Input, Screen, Debug, Gizmos and
// JsonUtility. The host registers scenes and feeds input through the members marked "host side".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active;
        static object pending;

        public static int sceneCountInBuildSettings => scenes.Count;
        public static Scene GetActiveScene() => active;
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>Host side: adds a scene to the build; its build index is the order of registration.</summary>
        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        internal static void Reset()
        {
            scenes.Clear();
            active = default;
            pending = null;
        }

        internal static void FlushLoad()
        {
            if (pending == null) return;
            int index = pending is int i ? i : scenes.FindIndex(s => s.name == (string)pending);
            pending = null;
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene couldn't be loaded because it has not been added to the build settings");
                return;
            }
            World.FlushDestroys();
            foreach (GameObject go in World.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) World.DestroyNow(go);
            active = new Scene { name = scenes[index].name, buildIndex = index };
            World.Build(scenes[index].build);
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        static string persistent, data;
        /// <summary>Raised by Quit; the host ends the run on it.</summary>
        public static event Action quitting;
        /// <summary>Writes PlayerPrefs, as Unity's player does at quit, then raises quitting.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
        public static string persistentDataPath
        {
            // Defaults to a folder beside the program, created on each read, and may be set;
            // Unity's is read only and points to a platform folder.
            get { persistent ??= Path.Combine(AppContext.BaseDirectory, "persistentData"); Directory.CreateDirectory(persistent); return persistent; }
            set => persistent = value;
        }
        public static string dataPath
        {
            // Settable and defaulting to the program's folder; Unity's dataPath is read only and
            // points to the game's data folder.
            get { data ??= AppContext.BaseDirectory; Directory.CreateDirectory(data); return data; }
            set => data = value;
        }
    }

    /// <summary>Kept in memory; Save writes them under persistentDataPath, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> Data => data ??= Load();

        static Dictionary<string, object> Load()
        {
            Dictionary<string, object> loaded = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return loaded;
            foreach (KeyValuePair<string, string[]> e in JsonConvert.DeserializeObject<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                loaded[e.Key] = e.Value[0] == "i" ? int.Parse(e.Value[1], CultureInfo.InvariantCulture)
                    : e.Value[0] == "f" ? float.Parse(e.Value[1], CultureInfo.InvariantCulture) : (object)e.Value[1];
            return loaded;
        }
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data.ToDictionary(e => e.Key, e => new[]
            { e.Value is int ? "i" : e.Value is float ? "f" : "s", Convert.ToString(e.Value, CultureInfo.InvariantCulture) })));
        internal static void Reset() => data = null;

        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static void SetString(string key, string value) => Data[key] = value;
        public static int GetInt(string key) => Data.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Data.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static string GetString(string key) => Data.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);
        public static void DeleteAll() => Data.Clear();
    }

    public enum KeyCode
    {
        /// <summary>
        /// The numeric values differ from Unity's, where Space is 32 and letters follow the
        /// lowercase character codes, so casts to int do not match.
        /// </summary>
        None, Space, Return, Escape,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static HashSet<int> mousePressed = new HashSet<int>(), mouseDown = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Host side sets it, as the mouse would.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>Host side sets them, as the touch screen would.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        /// <summary>
        /// An axis never set reads 0 here, while Unity throws an ArgumentException for an axis
        /// missing from its input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        /// <summary>Host side: GetKeyDown is true in the one frame after the press.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static void PressMouseButton(int button) => mousePressed.Add(button);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void BeginFrame()
        {
            (down, pressed) = (pressed, new HashSet<KeyCode>());
            (mouseDown, mousePressed) = (mousePressed, new HashSet<int>());
        }
        internal static void Reset()
        {
            pressed.Clear(); down.Clear(); mousePressed.Clear(); mouseDown.Clear(); axes.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 unless set; Unity's reports the real window size and is read only.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Written like Log to standard output, not marked as an error as Unity marks it.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
        /// <summary>A development build; the host sets it (a release build unless set).</summary>
        public static bool isDebugBuild { get; set; }
        /// <summary>Draws for the editor only: nothing here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Editor drawing: nothing here.</summary>
    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>Public and [SerializeField] fields only, as Unity; the work is handed on to Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        class Fields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    members.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization serialization)
            {
                JsonProperty p = base.CreateProperty(member, serialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
            { ContractResolver = new Fields(), ObjectCreationHandling = ObjectCreationHandling.Replace };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
    }
}
