// Plain stand-in for the Unity engine: objects, components and their life cycle, as the game's
// scripts and the example call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be copied here, since any other Object fails the cast; Unity's
        /// Instantiate also takes a component and returns the matching component of the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Copy((GameObject)(Object)original);

        /// <summary>
        /// Only a GameObject can be destroyed here, while Unity's Destroy also removes a single
        /// component from its GameObject.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var t = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public readonly Transform transform = new Transform();

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            var was = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (!value)
                Engine.routines.RemoveAll(r => was.Contains(r.owner.gameObject));
            else
                foreach (var g in Tree().Where(g => g.activeInHierarchy).ToList())
                    foreach (var c in g.components.ToList())
                        Engine.Wake(c);
        }

        internal IEnumerable<GameObject> Tree() =>
            transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName, value);
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found)
                    return found;
            return default;
        }

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Returns nothing, while Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, null, routine);

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// World position here is only the sum of the local positions up the chain, and parent
        /// rotation and localScale are ignored, unlike Unity: a child at local x 1 under a parent
        /// at x 5 scaled by 2 sits at x 6 here, but at 7 in Unity.
        /// </summary>
        public Vector3 position
        {
            get => (parent == null ? Vector3.zero : parent.position) + localPosition;
            set => localPosition = value - (parent == null ? Vector3.zero : parent.position);
        }

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var s = new T();
            Engine.Call(s, "Awake");
            return s;
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    /// <summary>
    /// Keeps the parameters; the host's animator controllers read them and take pending triggers.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetTrigger(string name) => values[name] = true;

        public void ResetTrigger(string name) => values[name] = false;

        public void SetBool(string name, bool value) => values[name] = value;

        public bool GetBool(string name) => values.TryGetValue(name, out var value) && value;

        /// <summary>
        /// Lists only the names set so far through SetTrigger, ResetTrigger or SetBool, while Unity
        /// lists every parameter of the controller.
        /// </summary>
        public AnimatorControllerParameter[] parameters => values.Keys.Select(n => new AnimatorControllerParameter { name = n }).ToArray();

        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.values = new Dictionary<string, bool>(values);
            return copy;
        }
    }
}
