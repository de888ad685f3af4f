// A stand-in of Unity's player loop, time, input, screen and scene loading: the host registers the scenes,
// sets the input and runs the frames; the engine sends the scripts' messages and runs their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static List<MonoBehaviour> building;
        static int active = -1, pendingLoad = -1;
        static bool inFrame;

        public static void Log(string line) => Console.WriteLine("[" + Time.time.ToString("0.00") + "] " + line);

        // The host registers its scenes in build order: a name and a method that builds the objects.
        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--) Frame();
        }

        public static void Frame()
        {
            inFrame = true;
            Time.frameCount++;
            // Time advances a fixed 0.02 s every frame here; in Unity, deltaTime varies with the
            // real frame rate.
            Time.time = (float)(Time.frameCount * (double)Time.deltaTime);
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, null, routine);
            }
            Triggers();
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => b.started && b.enabled)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && Time.frameCount >= c.resumeFrame && Time.time >= c.resumeAt - 0.001f) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => b.started && b.enabled)) Send(b, "OnGUI");
            foreach (ParticleSystem p in All<ParticleSystem>()) p.Emit(Time.deltaTime);
            Input.EndFrame();
            inFrame = false;
            if (pendingLoad >= 0) Load(pendingLoad);
        }

        // A copy, so that what the scripts add or load meanwhile changes nothing.
        internal static List<T> All<T>() where T : Component => objects.SelectMany(o => o.GetComponents<T>()).ToList();

        // Two box colliders, one of them a trigger, tell both objects when they start and stop overlapping.
        static void Triggers()
        {
            // Unity also needs a Rigidbody2D on one of the pair before it sends trigger messages;
            // this stub needs none.
            List<BoxCollider2D> boxes = All<BoxCollider2D>().Where(c => c.enabled).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p))) Tell(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p))) Tell(pair, "OnTriggerExit2D");
            touching = now;
        }

        static void Tell((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            pair.a.gameObject.SendMessage(message, pair.b);
            pair.b.gameObject.SendMessage(message, pair.a);
        }

        // Awake and OnEnable when a component is added; during a scene load, after the whole scene is built.
        internal static void Added(MonoBehaviour b)
        {
            if (building != null) building.Add(b);
            else Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            Send(b, "Awake");
            if (b.enabled) Send(b, "OnEnable");
        }

        // Calls a message method, public or private, as Unity does; returns what it returns.
        internal static object Send(MonoBehaviour b, string message, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            var key = (b.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            try
            {
                return m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, System.Collections.IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, name = name, routine = routine };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && c.name == name)) c.done = true;
        }

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("no such scene in the build");
            if (inFrame) pendingLoad = index;
            else Load(index);
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static Scene ActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };

        static void Load(int index)
        {
            pendingLoad = -1;
            // Only OnDisable reaches the old scene's scripts; Unity also sends OnDestroy to the
            // objects it unloads.
            foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => b.enabled)) Send(b, "OnDisable");
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            active = index;
            Log("LoadScene " + scenes[index].name);
            building = new List<MonoBehaviour>();
            scenes[index].build();
            List<MonoBehaviour> built = building;
            building = null;
            built.ForEach(Wake);
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
        public static int frameCount;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host sets the next frame's input; what lasts one frame is cleared after it.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButtonUp;
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly HashSet<string> keysDown = new HashSet<string>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 ever reads down or up here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetKeyDown(string name) => keysDown.Contains(name);

        internal static void EndFrame()
        {
            touches = new Touch[0];
            mouseButtonDown = mouseButtonUp = false;
            keysDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Application
    {
        public static bool isShowingSplashScreen;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// An unregistered name throws ArgumentException in this stub; Unity logs an error instead
        /// of throwing.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(Engine.SceneIndex(sceneName));

        /// <summary>
        /// The mode is ignored, so Additive also replaces the scene; in Unity it loads alongside
        /// the current one.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Engine.LoadScene(sceneBuildIndex);

        public static Scene GetActiveScene() => Engine.ActiveScene();
    }
}
