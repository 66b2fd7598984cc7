// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs around the
// game's behaviours (Awake, OnEnable, Start, FixedUpdate, Update, Invoke, Destroy), and the part of
// scene loading that fills a behaviour's serialized fields. The host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandIn
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeatRate;
            public long order;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<UnityEngine.Object> toDestroy = new List<UnityEngine.Object>();
        static readonly Dictionary<Type, ScriptableObject> assets = new Dictionary<Type, ScriptableObject>();
        static double now, fixedLeft;
        static long order;

        /// <summary>
        /// Forgets every object, behaviour, pending invoke and loaded asset, and sets the clock to 0.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            awoken.Clear();
            invocations.Clear();
            toDestroy.Clear();
            assets.Clear();
            now = fixedLeft = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            EventSystem.current = new EventSystem();
        }

        public static void Seed(int seed)
        {
            UnityEngine.Random.generator = new System.Random(seed);
        }

        public static IReadOnlyList<MonoBehaviour> Behaviours
        {
            get { return behaviours; }
        }

        /// <summary>
        /// As loading a scene would: a new object named after the class, holding the behaviour with its
        /// serialized fields filled; then Awake and OnEnable.
        /// </summary>
        public static MonoBehaviour AddToScene(Type type)
        {
            return (MonoBehaviour)Add(new GameObject(type.Name), type, Wire);
        }

        /// <summary>
        /// Fills each null serialized field: an object named after the field, that object holding the
        /// component the field wants, the asset Assets/&lt;Type&gt;.json, or an empty list.
        /// </summary>
        static void Wire(Component c)
        {
            foreach (FieldInfo f in JsonUtility.SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(GameObject))
                    f.SetValue(c, new GameObject(f.Name));
                else if (typeof(Component).IsAssignableFrom(t))
                    f.SetValue(c, new GameObject(f.Name).AddComponent(t));
                else if (typeof(ScriptableObject).IsAssignableFrom(t))
                    f.SetValue(c, LoadAsset(t));
                else if (typeof(IList).IsAssignableFrom(t) && !t.IsArray)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static ScriptableObject LoadAsset(Type type)
        {
            if (!assets.TryGetValue(type, out ScriptableObject asset))
            {
                string path = Path.Combine(Application.dataPath, type.Name + ".json");
                asset = (ScriptableObject)JsonUtility.FromJson(File.ReadAllText(path), type);
                asset.name = type.Name;
                assets[type] = asset;
            }
            return asset;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static Component Add(GameObject go, Type type, Action<Component> wire)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            wire?.Invoke(c);
            Added(c);
            return c;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.started = false;
                behaviours.Add(mb);
                if (c.gameObject.activeInHierarchy) Enable(mb);
            }
        }

        static void Enable(MonoBehaviour mb)
        {
            if (awoken.Add(mb)) Call(mb, "Awake");
            if (mb.enabled) Call(mb, "OnEnable");
        }

        /// <summary>
        /// The object has just become active in the hierarchy: its behaviours and its children's get
        /// OnEnable (and Awake the first time).
        /// </summary>
        internal static void Enabled(GameObject go)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.gameObject.activeInHierarchy && IsUnder(mb.transform, go.transform)) Enable(mb);
            }
        }

        static bool IsUnder(Transform t, Transform root)
        {
            for (; t != null; t = t.parentOrNull)
            {
                if (t == root) return true;
            }
            return false;
        }

        internal static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && !o.destroyed && o.activeInHierarchy);
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeatRate)
        {
            invocations.Add(new Invocation { target = target, method = method, due = now + time, repeatRate = repeatRate, order = order++ });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));
        }

        internal static void DestroyAtEndOfFrame(UnityEngine.Object obj)
        {
            toDestroy.Add(obj);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return behaviours.ToArray().Where(mb => mb.enabled && mb.gameObject.activeInHierarchy && behaviours.Contains(mb));
        }

        /// <summary>
        /// One frame of dt seconds: Start for new behaviours, FixedUpdate once per fixed step that
        /// elapsed, Update, the invokes that fell due, then the destroys.
        /// </summary>
        public static void Frame(float dt)
        {
            now += dt;
            Time.time = (float)now;
            Time.deltaTime = dt;
            foreach (MonoBehaviour mb in Running())
            {
                if (!mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            fixedLeft += dt;
            while (fixedLeft >= Time.fixedDeltaTime - 1e-6)
            {
                fixedLeft -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate");
            }
            Time.deltaTime = dt;
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.started) Call(mb, "Update");
            }
            while (true)
            {
                Invocation next = invocations.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
                if (next == null) break;
                if (next.repeatRate > 0) next.due += next.repeatRate;
                else invocations.Remove(next);
                Call(next.target, next.method);
            }
            foreach (UnityEngine.Object obj in toDestroy.ToArray()) Remove(obj);
            toDestroy.Clear();
        }

        static void Remove(UnityEngine.Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) Forget(mb);
                return;
            }
            GameObject go = (GameObject)obj;
            go.transform.SetParent(null);
            foreach (GameObject o in objects.Where(o => IsUnder(o.transform, go.transform)).ToArray())
            {
                o.destroyed = true;
                objects.Remove(o);
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>()) Forget(mb);
            }
        }

        static void Forget(MonoBehaviour mb)
        {
            behaviours.Remove(mb);
            Cancel(mb, null);
        }

        /// <summary>
        /// Sends a message to every behaviour, as Unity does for OnApplicationPause and OnApplicationQuit.
        /// </summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray()) Call(mb, method, args);
        }

        /// <summary>
        /// Calls a method by name, private too; an exception is logged and the caller goes on, as in Unity.
        /// </summary>
        public static void Call(MonoBehaviour mb, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            }
            if (m == null) return;
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        public static void LogException(Exception e)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(".cs:"))?.Trim() ?? "";
            Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + (at == "" ? "" : " (" + at + ")"));
        }
    }
}
