// A stand-in of Unity's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// only what the scripts, the player and the tests call. Unity itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null gives false here. In Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Added(b);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// Matches the whole name over Engine.objects. Unity skips inactive objects and reads a
        /// name containing slashes as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                Engine.Send(b, methodName, value);
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T c) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children) found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();

        // One line of what a person reads, such as "RoRo Animator: Raise = True".
        internal void Say(string text) => Engine.Log(name + " " + GetType().Name + ": " + text);

        public override string ToString() => GetType().Name;
    }

    public class Transform : Component
    {
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get => m_parent;
            // Keeps localPosition, so the world position moves with the new parent. Unity's parent
            // setter keeps the world position instead.
            set
            {
                m_parent?.children.Remove(this);
                m_parent = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds up positions only. Unity also applies each parent's rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(Vector3 translation) => localPosition += translation;

        public override string ToString() => "Transform " + position;
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;

        public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)");
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, null, routine);

        public Coroutine StartCoroutine(string methodName, object value = null) =>
            Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Send(this, methodName, value));

        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);

        public static void print(object message) => Debug.Log(message);

        // A script's public and [SerializeField] fields, as the inspector shows them.
        public override string ToString()
        {
            IEnumerable<string> fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)))
                .Select(f => f.Name + " = " + Show(f.GetValue(this)));
            return base.ToString() + " { " + string.Join(", ", fields) + " }";
        }

        static string Show(object value)
        {
            if (value is Object o) return o.name;
            if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
            return value == null ? "null" : value.ToString();
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeAt;
        internal bool done;

        // Runs to the next yield: null waits one frame, WaitForSeconds waits game time.
        internal void Step()
        {
            done = !routine.MoveNext();
            resumeFrame = Time.frameCount + 1;
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, whereas Unity logs it as Null.
        /// </summary>
        public static void Log(object message) => Engine.Log(message.ToString());
    }
}
