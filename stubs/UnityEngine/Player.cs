// Stand-in for the Unity engine's player loop and scene loading, which do not run here: not Unity,
// a small loop on a frame clock that the start drives, one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 0.1f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static readonly List<(double due, Action action)> timers = new List<(double, Action)>();
        static double time;

        // Every object in the scene, in the order it was made.
        public static IReadOnlyList<GameObject> Objects => objects;

        // Removes every object, kept or not, and every timer.
        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            timers.Clear();
            time = 0;
            Cursor.visible = true;
            SceneManager.pending = null;
        }

        // Start before an object's first Update, Update, the timers that are due, then a scene load.
        public static void Frame()
        {
            foreach (var behaviour in Active().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Active())
            {
                Call(behaviour, "Update");
            }
            var due = timers.FindAll(t => t.due <= time + 1e-6);
            timers.RemoveAll(t => t.due <= time + 1e-6);
            due.ForEach(t => t.action());
            if (SceneManager.pending is int index)
            {
                Load(index);
            }
            time += FrameTime;
        }

        static List<MonoBehaviour> Active() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Later(float delay, Action action) => timers.Add((time + delay, action));

        internal static void Call(MonoBehaviour behaviour, string method)
        {
            if (behaviour)
            {
                behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
        }

        internal static void Remove(Object obj)
        {
            if (obj is GameObject gameObject && gameObject)
            {
                if (gameObject.activeInHierarchy) gameObject.Turned(false);
                Kill(gameObject);
            }
        }

        static void Kill(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            objects.Remove(gameObject);
            gameObject.transform.children.ForEach(c => Kill(c.gameObject));
        }

        // Removes every object but those kept by DontDestroyOnLoad, builds the scene with its
        // fields set, then Awake and OnEnable for each active object.
        static void Load(int index)
        {
            SceneManager.pending = null;
            objects.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(Remove);
            building = true;
            SceneManager.active.buildIndex = index;
            SceneManager.scenes[index]();
            building = false;
            foreach (var gameObject in objects.Where(g => g.activeInHierarchy).ToList())
            {
                gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList().ForEach(b => b.Wake());
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The scenes in build order, each laying its objects out; handed in by the start.
        public static Action[] scenes;
        internal static Scene active;
        internal static int? pending;

        public static Scene GetActiveScene() => active;

        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
