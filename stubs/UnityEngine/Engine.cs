// Plain stand-in for the Unity engine: the player loop that the host drives (scenes, frames,
// coroutines, Invoke, physics and key presses), with Application, Time, Input and Random.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float at;
            public int frame;
        }

        /// <summary>The host's scene list, as Unity's build settings: each scene's name and builder.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        /// <summary>Frames are fixed steps of this many seconds.</summary>
        public const float step = 0.02f;

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static int pending = -1;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool building;
        static int frame;

        /// <summary>Keeps nothing through the next load, so that the host can start afresh.</summary>
        public static void Clear()
        {
            objects.ForEach(g => g.kept = false);
            Time.timeScale = 1;
            quit = false;
        }

        /// <summary>Loads a scene now: objects not kept leave, the scene's builder makes the new ones, they wake.</summary>
        public static void Load(int index)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Destroy(g);
            touching.Clear();
            Application.loadedLevel = index;
            Console.WriteLine("scene loaded: " + scenes[index].name);
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            WakeNew(objects.Skip(first));
        }

        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
                Step();
        }

        /// <summary>One frame: Start, physics, Update, Invoke, coroutines, then a pending scene load.</summary>
        public static void Step()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();

            foreach (var b in Behaviours().Where(b => !b.started))
                if (Running(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Physics();
            foreach (var b in Behaviours().Where(b => b.started))
                if (Running(b))
                    Call(b, "Update");

            foreach (var call in invokes.Where(c => c.at <= Time.time).ToList())
            {
                invokes.Remove(call);
                Call(call.owner, call.name);
            }
            foreach (var r in routines.Where(r => r.frame < frame && r.at <= Time.time).ToList())
                if (routines.Contains(r))
                    Advance(r);

            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        /// <summary>The objects active in the scene, in the order they were made.</summary>
        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.awake).ToList();

        static bool Running(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Rigidbodies move by velocity; colliders whose boxes begin to overlap get OnTriggerEnter.</summary>
        static void Physics()
        {
            var live = Live().SelectMany(g => g.components).ToList();
            foreach (var body in live.OfType<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;

            var colliders = live.OfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!Overlap(colliders[i], colliders[j]))
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        entered.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                // Only OnTriggerEnter is sent, for any two enabled colliders, with no
                // OnTriggerStay or OnTriggerExit and no need for a trigger collider or Rigidbody,
                // which Unity requires.
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            var d = a.transform.position + a.Center - (b.transform.position + b.Center);
            var e = a.Extents + b.Extents;
            return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
        }

        internal static object Call(object target, string name, object arg = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        /// <summary>Awake once, then OnEnable, for a behaviour on an object that has become active.</summary>
        internal static void Wake(Component c)
        {
            if (building || !(c is MonoBehaviour b) || b.destroyed)
                return;
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed)
                Call(b, "OnEnable");
        }

        static void WakeNew(IEnumerable<GameObject> made)
        {
            foreach (var g in made.ToList())
                if (g.activeInHierarchy)
                    foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
                        Wake(b);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Destroy(GameObject g)
        {
            g.transform.parent?.children.Remove(g.transform);
            foreach (var o in g.Tree().ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            routines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(c => c.owner.destroyed);
        }

        /// <summary>Copies a hierarchy, arrays too; fields that point into the original point into the copy.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out var mapped))
                            f.SetValue(c, mapped);
                        else if (value is Object[] array)
                        {
                            var remapped = (Object[])array.Clone();
                            for (int i = 0; i < remapped.Length; i++)
                                if (remapped[i] is not null && map.TryGetValue(remapped[i], out var element))
                                    remapped[i] = element;
                            f.SetValue(c, remapped);
                        }
                    }
            WakeNew(copy.Tree());
            return copy;
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, where Unity's Instantiate appends (Clone).
            var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localScale = g.transform.localScale;
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (var c in g.components.Where(c => !(c is Transform)))
            {
                var k = c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour b)
                    b.awake = b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in g.transform.children.ToList())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public static class Application
    {
        public static string persistentDataPath;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) => Engine.pending = index;

        /// <summary>
        /// An unknown name gives index -1, so nothing loads and nothing is reported, while Unity
        /// logs an error.
        /// </summary>
        public static void LoadLevel(string name) => Engine.pending = Engine.scenes.FindIndex(s => s.name == name);

        /// <summary>
        /// Only prints the address; no browser opens.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape is defined here; Unity's KeyCode names every key.
        /// </summary>
        Escape = 27,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>
        /// Never returns max here, because NextDouble stays below 1; Unity's float Range and value
        /// can return their upper end.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static float value => (float)random.NextDouble();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
