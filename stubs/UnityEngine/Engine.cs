// Stands in for Unity (UnityEngine): the frame loop, time, devices, log, resources and scene loading. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // What Unity's player does each frame: Awake, Start, Update, the trigger messages, coroutines, then Destroy and LoadScene.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int sceneToLoad = -1;
        static readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Open(Action buildScene)
        {
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            buildScene();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var script in Scripts().Where(s => !s.awoken)) { script.awoken = true; script.Call("Awake"); }
            foreach (var script in Scripts().Where(s => !s.started)) { script.started = true; script.Call("Start"); }
            foreach (var script in Scripts()) script.Call("Update");
            Triggers();
            foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
            {
                coroutines.Remove(coroutine);
                StartCoroutine(coroutine.routine);
            }
            Input.down.Clear();
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (sceneToLoad >= 0)
                Open(SceneManagement.SceneManager.scenesInBuild[sceneToLoad]);
            sceneToLoad = -1;
        }

        static List<MonoBehaviour> Scripts() => Active<MonoBehaviour>().ToList();

        static IEnumerable<T> Active<T>() where T : Behaviour =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled);

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Triggers()
        {
            var colliders = Active<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i].transform, colliders[j].transform))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now)
            {
                // Any two enabled colliders trigger here, without the Rigidbody2D Unity requires,
                // and no OnTriggerExit2D is ever sent.
                var message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a, message, b);
                Send(b, message, a);
            }
            touching = now;
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 distance = a.position - b.position;
            // The box is the object's localScale centred on its position. Unity also applies the
            // collider's size, offset and rotation.
            return Math.Abs(distance.x) * 2 < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
                && Math.Abs(distance.y) * 2 < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y);
        }

        static void Send(Collider2D to, string message, Collider2D other)
        {
            foreach (var script in to.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled))
                script.Call(message, other);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>
        /// An axis that was never set gives 0 here, whereas Unity throws an ArgumentException for
        /// an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static bool isQuitting { get; private set; }
        public static void Quit() { isQuitting = true; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // A prefab stands outside the scenes.
        public static void Register(string path, GameObject prefab)
        {
            Engine.objects.Remove(prefab);
            prefabs[path] = prefab;
        }

        /// <summary>
        /// An unregistered path throws KeyNotFoundException here, whereas Unity returns null.
        /// </summary>
        public static T Load<T>(string path) where T : Object => prefabs[path] as T;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenesInBuild;
        public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
    }
}
