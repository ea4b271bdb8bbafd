// Stand-in for the Unity engine, which does not run here. It is not Unity: it holds only the
// members that the game's scripts and the start call, and Player, a small player loop in place
// of the engine's. Renderer, animation clips and sound are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Gone(a) && Gone(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        // After that many seconds; 0 at the end of the frame.
        public static void Destroy(Object obj, float t = 0) => Player.Later(t, () => Player.Remove(obj));

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new RectTransform());
            Player.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!Player.building && was != activeInHierarchy)
            {
                Turned(value);
            }
        }

        // Awake (once) and OnEnable, or OnDisable, for this object and its active children.
        internal void Turned(bool on)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (on) behaviour.Wake(); else Player.Call(behaviour, "OnDisable");
            }
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                child.gameObject.Turned(on);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set { bool was = isEnabled; isEnabled = value; if (value && !was) TurnedOn(); }
        }

        protected virtual void TurnedOn() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public static void print(object message) => Console.WriteLine(message);

        // The method is found by name when the time comes.
        public void Invoke(string methodName, float time) => Player.Later(time, () => { if (this) Player.Call(this, methodName); });

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Player.Call(this, "Awake");
            }
            Player.Call(this, "OnEnable");
        }
    }

    // Plays nothing: what a clip would do is handed in by the scene as Clip, called with the
    // trigger set, or with "" when the animator is turned on.
    public class Animator : Behaviour
    {
        public Action<string> Clip;

        public void SetTrigger(string name)
        {
            if (enabled) Clip?.Invoke(name);
        }

        protected override void TurnedOn() => Clip?.Invoke("");
    }

    public class AudioClip : Object { }

    // Prints the name of the clip it would play.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class TextAreaAttribute : Attribute { }

    public class SpaceAttribute : Attribute { }

    public class SerializeField : Attribute { }
}
