// Stand-in for the Unity engine's player loop (not rebuilt): scenes in build order, frames of 0.02 s of
// game time, the scripts' messages found by name, coroutines, and what the engine player hands the
// scripts (touches, keys, physics contacts, pause and quit). The host program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
            public bool endOfFrame;
        }

        internal static List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject inside, GameObject trigger)> triggers = new List<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int sceneIndex = -1;
        internal static int? pendingScene;
        internal static Touch[] touches = new Touch[0];
        internal static KeyCode? key;
        static int frameCount;

        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool quit;

        /// <summary>Registers a scene in build order, with the builder that makes its objects.</summary>
        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        /// <summary>Keeps an object outside the scene, as a prefab that Instantiate clones.</summary>
        public static void Prefab(GameObject go) { roots.Remove(go); }

        /// <summary>Every object of the scene, depth first, inactive ones included.</summary>
        public static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Add(all, root.transform);
            return all;
        }

        static void Add(List<GameObject> all, Transform t)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children) Add(all, child);
        }

        /// <summary>One frame; the host's input (a click, a drag, a contact) is handed in after Start.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            Wake();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            input?.Invoke();
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                foreach (var pair in triggers.ToArray())
                    if (pair.inside.activeInHierarchy && pair.trigger.activeInHierarchy) Touching(pair.inside, pair.trigger, "OnTriggerStay2D");
            }
            SendAll("Update");
            Step(false);
            SendAll("LateUpdate");
            Step(true);
            foreach (Object o in destroyQueue) Drop(o);
            destroyQueue.Clear();
            touches = new Touch[0];
            key = null;
            if (pendingScene != null) Load(pendingScene.Value);
        }

        static void Load(int index)
        {
            pendingScene = null;
            foreach (GameObject go in Objects()) go.destroyed = true;
            roots = new List<GameObject>();
            routines.Clear();
            triggers.Clear();
            sceneIndex = index;
            scenes[index].build();
            Wake();
        }

        static void Wake()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }

        static void Drop(Object o)
        {
            if (!(o is GameObject go)) { o.destroyed = true; return; }
            if (go.transform.parent == null) roots.Remove(go); else go.transform.parent.children.Remove(go.transform);
            List<GameObject> all = new List<GameObject>();
            Add(all, go.transform);
            foreach (GameObject g in all) g.destroyed = true;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in Objects())
                if (go.activeInHierarchy) all.AddRange(go.GetComponents<MonoBehaviour>());
            return all;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m != null && m.GetParameters().Length == args.Length)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>Sends a message to every started behaviour of an active object.</summary>
        internal static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) Call(b, message, args);
        }

        static void SendTo(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Call(b, message, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            object wait = r.body.Current;
            r.frame = frameCount;
            r.endOfFrame = wait is WaitForEndOfFrame;
            r.resumeAt = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void Step(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (!r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (r.endOfFrame != endOfFrame || Time.time < r.resumeAt) continue;
                if (endOfFrame || r.frame < frameCount) Advance(r);
            }
        }

        /// <summary>One touch that moves by delta, for the next frame.</summary>
        public static void Touch(Vector2 delta) { touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = delta } }; }

        /// <summary>A key down for the next frame.</summary>
        public static void Key(KeyCode code) { key = code; }

        /// <summary>A contact of two bodies: Enter then Stay to both, each told of the other.</summary>
        public static void Collide(GameObject a, GameObject b, float speed)
        {
            foreach (string message in new[] { "OnCollisionEnter2D", "OnCollisionStay2D" })
            {
                SendTo(a, message, new Collision2D(b, new Vector2(0, speed)));
                SendTo(b, message, new Collision2D(a, new Vector2(0, speed)));
            }
        }

        /// <summary>An object enters (or leaves) a trigger; while inside, Stay follows every physics step.</summary>
        public static void Trigger(GameObject inside, GameObject trigger, bool enter)
        {
            if (enter) triggers.Add((inside, trigger)); else triggers.Remove((inside, trigger));
            Touching(inside, trigger, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D");
        }

        static void Touching(GameObject inside, GameObject trigger, string message)
        {
            SendTo(trigger, message, inside.GetComponent<Collider2D>());
            SendTo(inside, message, trigger.GetComponent<Collider2D>());
        }

        /// <summary>The app goes to the background.</summary>
        public static void Pause() { SendAll("OnApplicationPause", true); }
    }
}
