// Stand-in for the Unity engine's player loop: the one small static class that the example host
// (and the tests) drive. One Step is one frame of 0.02 s of game time, in the order Unity runs
// them: due Awake/OnEnable, Start, FixedUpdate and the physics step, Update, coroutines and
// Invokes, LateUpdate, OnPostRender, OnGUI, due Destroys, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> awakeDue = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;
        internal static string pendingScene;
        internal static double time;

        /// <summary>Where Debug.Log lines, opened addresses and scene loads are printed.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Every line printed since the last Reset.</summary>
        public static readonly List<string> Logged = new List<string>();
        /// <summary>Exceptions thrown by scripts since the last Reset; the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>What GUI.Label and GUI.DrawTexture drew in the last frame.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static bool QuitRequested;
        static int FrameCount;

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        /// <summary>All live objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        internal static void Print(string line)
        {
            Logged.Add(line);
            Output?.Invoke(line);
        }

        /// <summary>Ends every object and clears time, input, PlayerPrefs and the ad stand-ins.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            awakeDue.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = null;
            SceneManager.active = "";
            time = 0;
            FrameCount = 0;
            Time.timeScale = 1f;
            Input.Clear();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1f;
            Physics.Clear();
            Advertisements.Advertisement.Clear();
            GoogleMobileAds.Api.InterstitialAd.Clear();
            Logged.Clear();
            Errors.Clear();
            Drawn.Clear();
            QuitRequested = false;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            FrameCount++;
            // Every frame here lasts exactly 0.02 s times timeScale, unlike Unity, where deltaTime
            // follows the real time the last frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            Input.BeginFrame();

            foreach (MonoBehaviour mb in awakeDue.ToList())
            {
                awakeDue.Remove(mb);
                if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy)
                {
                    Wake(mb);
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.started && Running(mb, false))
                {
                    mb.started = true;
                    object result = Call(mb, "Start", null, false);
                    if (result is IEnumerator routine)
                    {
                        StartCoroutine(mb, routine);
                    }
                }
            }
            // FixedUpdate and the physics step run exactly once per frame here with the frame's
            // scaled deltaTime, and not at all at timeScale 0. Unity instead runs them zero or
            // more times per frame at its own fixedDeltaTime.
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics.Step(Time.deltaTime);
                AI.NavMeshAgent.Step(Time.deltaTime);
            }
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            Broadcast("LateUpdate");
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                Camera cam = mb.gameObject.GetComponent<Camera>();
                if (cam != null && cam.enabled && Running(mb, true))
                {
                    Call(mb, "OnPostRender", null, false);
                }
            }
            Drawn.Clear();
            Broadcast("OnGUI");
            foreach (KeyValuePair<Object, double> d in destroys.ToList())
            {
                if (d.Value <= time + 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            Input.EndFrame();
            if (pendingScene != null)
            {
                LoadScene();
            }
        }

        static void LoadScene()
        {
            string sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToList())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            destroys.Clear();
            SceneManager.active = sceneName;
            Print("Loaded scene " + sceneName);
            loading = true;
            try
            {
                SceneManager.RaiseLoaded(sceneName);
            }
            finally
            {
                loading = false;
            }
        }

        static bool Running(MonoBehaviour mb, bool mustHaveStarted)
        {
            return !mb.destroyed && mb.awoken && mb.enabledFlag && mb.gameObject.activeInHierarchy && (mb.started || !mustHaveStarted);
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (Running(mb, true))
                {
                    Call(mb, message, null, false);
                }
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length)
                        .FirstOrDefault();
                }
                methods[key] = found;
            }
            return found;
        }

        internal static bool Has(MonoBehaviour mb, string name)
        {
            return Method(mb.GetType(), name) != null;
        }

        /// <summary>Calls a message method by name; a script's exception is logged and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo method = Method(mb.GetType(), name);
            if (method == null)
            {
                return null;
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length == 1 && !withArg)
            {
                return null;
            }
            try
            {
                return method.Invoke(mb, parameters.Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Print("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message);
                return null;
            }
            catch (ArgumentException e)
            {
                Errors.Add(e);
                Print(mb.GetType().Name + "." + name + " does not take " + arg);
                return null;
            }
        }

        /// <summary>Sends a message with one argument (OnTriggerEnter, OnCollisionEnter) to every script of an object.</summary>
        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken)
                {
                    Call(mb, name, arg, true);
                }
            }
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb))
            {
                return;
            }
            behaviours.Add(mb);
            // A script added while sceneLoaded handlers run is only queued here: its Awake and
            // OnEnable wait until the start of the next Step. Unity's AddComponent calls Awake at
            // once on an active object.
            if (loading)
            {
                awakeDue.Add(mb);
            }
            else if (c.gameObject.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (mb.enabledFlag && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                Call(mb, "OnEnable", null, false);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject g in Tree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeFlag == value)
            {
                return;
            }
            List<GameObject> tree = Tree(go).ToList();
            List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
            go.activeFlag = value;
            // While a load is being raised, SetActive here only flips the flag and sends no
            // OnEnable or OnDisable, and SetEnabled sends neither message either. Unity sends
            // these messages during the call.
            if (loading)
            {
                return;
            }
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                bool now = g.activeInHierarchy;
                if (now == before[i])
                {
                    continue;
                }
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed)
                    {
                        continue;
                    }
                    if (now && !mb.awoken)
                    {
                        awakeDue.Remove(mb);
                        Wake(mb);
                    }
                    else if (now && mb.enabledFlag)
                    {
                        Call(mb, "OnEnable", null, false);
                    }
                    else if (!now && mb.awoken)
                    {
                        StopCoroutines(mb);
                        if (mb.enabledFlag)
                        {
                            Call(mb, "OnDisable", null, false);
                        }
                    }
                }
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value)
            {
                return;
            }
            b.enabledFlag = value;
            if (b is MonoBehaviour mb && mb.awoken && !loading && mb.gameObject.activeInHierarchy)
            {
                Call(mb, value ? "OnEnable" : "OnDisable", null, false);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToList())
                {
                    EndComponent(c, wasActive);
                }
                go.destroyed = true;
                objects.Remove(go);
                go.transform.SetParent(null, false);
            }
            else if (obj is Component c)
            {
                EndComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
        }

        static void EndComponent(Component c, bool wasActive)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                CancelInvoke(mb, null);
                if (mb.awoken)
                {
                    if (wasActive && mb.enabledFlag)
                    {
                        Call(mb, "OnDisable", null, false);
                    }
                    Call(mb, "OnDestroy", null, false);
                }
                behaviours.Remove(mb);
                awakeDue.Remove(mb);
            }
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (routine == null)
            {
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Print("Exception in coroutine of " + co.owner.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.waitingOn = null;
            co.resumeAt = 0;
            co.resumeFrame = FrameCount + 1;
            if (co.routine.Current is WaitForSeconds wait)
            {
                co.resumeAt = time + wait.seconds;
            }
            else if (co.routine.Current is Coroutine other)
            {
                co.waitingOn = other;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done)
                {
                    continue;
                }
                bool ready = co.waitingOn != null ? co.waitingOn.done
                    : FrameCount >= co.resumeFrame && time >= co.resumeAt - 1e-6;
                if (ready)
                {
                    Advance(co);
                }
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, due = time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Any(i => i.owner == (object)owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToList())
            {
                if (!invokes.Contains(call) || call.due > time + 1e-6)
                {
                    continue;
                }
                if (call.rate > 0)
                {
                    call.due += call.rate;
                }
                else
                {
                    invokes.Remove(call);
                }
                Call(call.owner, call.method, null, false);
            }
        }
    }
}
