// Stand-in for Unity's player: the object world, script messages, coroutines, Instantiate/Destroy and the
// frame loop (PlayerLoop is the host-side entry: the host runs frames with it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    /// <summary>Host side: runs frames as Unity's player does.</summary>
    public static class PlayerLoop
    {
        public static float frameTime = 1f / 60;
        static double fixedTime;

        public static void Step()
        {
            Time.frameCount++;
            Input.BeginFrame();
            float dt = frameTime * Time.timeScale;
            Time.deltaTime = dt;
            Time.time += dt;
            Time.unscaledTime += frameTime;
            World.RunStarts();
            fixedTime += dt;
            // The fixed step is always 0.02 s, Unity's default fixedDeltaTime, and this stub's
            // Time has no fixedDeltaTime to change it.
            while (Time.timeScale > 0 && fixedTime >= 0.02 - 1e-7)
            {
                fixedTime -= 0.02;
                Time.deltaTime = 0.02f;
                foreach (MonoBehaviour mb in World.Behaviours().Where(b => b.started)) World.Call(mb, "FixedUpdate");
                Physics2D.Step(0.02f);
                Time.deltaTime = dt;
            }
            World.RunStarts();
            foreach (MonoBehaviour mb in World.Behaviours().Where(b => b.started)) World.Call(mb, "Update");
            World.RunCoroutines();
            foreach (Animator a in World.Live<Animator>().Where(a => a.enabled)) a.Advance(dt);
            World.FlushDestroys();
            SceneManagement.SceneManager.FlushLoad();
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / frameTime); i < n; i++) Step();
        }

        /// <summary>Ends every object and clears the engine's state, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in World.objects.ToList()) World.DestroyNow(go);
            World.pendingDestroy.Clear();
            World.coroutines.Clear();
            Time.time = Time.deltaTime = Time.unscaledTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            fixedTime = 0;
            SceneManagement.SceneManager.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Physics2D.Reset();
            Advertisements.Advertisement.Reset();
            Android.Permission.Reset();
        }
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<MonoBehaviour> awakeQueue;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<T> Live<T>() =>
            objects.Where(o => !o.dying && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static List<MonoBehaviour> Behaviours() =>
            Live<MonoBehaviour>().Where(b => b.enabled && b.awoken && !b.dying).ToList();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message by name, whatever its access; an exception is written to the console and play goes on.</summary>
        internal static void Call(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>
        /// Only the exception's type, message and first stack line reach the console, while Unity
        /// logs the whole stack trace.
        /// </summary>
        internal static void Report(Exception e) =>
            Debug.LogError($"{e.GetType().Name}: {e.Message}\n{e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken || !mb.go.activeInHierarchy) return;
            if (awakeQueue != null) { awakeQueue.Add(mb); return; }
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void WakeHierarchy(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform.children.ToList()) WakeHierarchy(child.gameObject);
        }

        /// <summary>Builds objects as a scene load does: every field is set before the first Awake.</summary>
        internal static void Build(Action build)
        {
            awakeQueue = new List<MonoBehaviour>();
            try { build(); }
            finally
            {
                List<MonoBehaviour> queue = awakeQueue;
                awakeQueue = null;
                foreach (MonoBehaviour mb in queue) Wake(mb);
            }
        }

        internal static void RunStarts()
        {
            while (true)
            {
                List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
                if (fresh.Count == 0) return;
                foreach (MonoBehaviour mb in fresh)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { Report(e); c.done = true; return; }
            c.frame = Time.frameCount;
            // Any yielded value other than WaitForSeconds, a nested IEnumerator or Coroutine
            // included, waits just one frame here, whereas Unity waits for a nested routine to
            // finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (!c.owner || c.owner.dying || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.frame == Time.frameCount || Time.time + 1e-5f < c.resumeAt) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void FlushDestroys()
        {
            List<Object> list = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (Object o in list) DestroyNow(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.go.components.Remove(c);
            }
            o.destroyed = true;
            coroutines.RemoveAll(c => !c.owner);
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component from, Component to)> pairs = new List<(Component, Component)>();
            GameObject root = Copy(source, null, map, pairs);
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
            WakeHierarchy(root);
            return root;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            // The clone keeps the source's name unchanged, unlike Unity's Instantiate, which names
            // the new root object with a "(Clone)" suffix, so a GameObject.Find by the prefab's
            // name can also find clones here.
            GameObject go = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Serialized(copy);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.transform.children.Where(c => !c.destroyed))
                Copy(child.gameObject, go.transform, map, pairs);
            return go;
        }

        /// <summary>As Unity's serializer leaves a script: no public or [SerializeField] string, list or array is null.</summary>
        internal static void Serialized(object o)
        {
            if (o.GetType().Assembly == typeof(World).Assembly) return;
            for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(o) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        if (f.FieldType == typeof(string)) f.SetValue(o, "");
                        else if (f.FieldType.IsArray) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                        else if (typeof(IList).IsAssignableFrom(f.FieldType)) f.SetValue(o, Activator.CreateInstance(f.FieldType));
                    }
        }

        /// <summary>Engine components copy all their settings; scripts copy what Unity serializes (public or [SerializeField]).</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(World).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && (f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) || f.IsInitOnly) continue;
                    bool copied = true;
                    object value = engine ? f.GetValue(from) : CopyValue(f.GetValue(from), map, out copied);
                    if (copied) f.SetValue(to, engine && value is Object o && map.TryGetValue(o, out Object m) ? m : value);
                }
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            (to as Animator)?.Restart();
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, out bool copied)
        {
            copied = true;
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return value;
                case ValueType _: return value;
                case Array a:
                    Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map, out _), i);
                    return array;
                case IList list:
                    IList copy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, map, out _));
                    return copy;
            }
            if (!value.GetType().IsSerializable) { copied = false; return null; }
            object fresh = RuntimeHelpers.GetUninitializedObject(value.GetType());
            CopyFields(value, fresh, map);
            return fresh;
        }
    }
}
