// Stand-in for the Unity player's frame loop (the engine is not rebuilt): lifecycle messages called
// by reflection (Awake, OnEnable, OnDisable, Start, Update), coroutines, end-of-frame destruction,
// simulated time and the copying of object trees for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Seconds of simulated time that each frame advances.</summary>
        public const float deltaTime = 1 / 30f;
        /// <summary>Exceptions raised by the game's code, as the player's console would log them.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        internal static int lastId, frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Unloads every object, as a new scene load does.</summary>
        public static void Reset()
        {
            // Unloading here sends no OnDisable or OnDestroy, unlike Unity, which sends them to
            // the objects of an unloaded scene.
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            errors.Clear();
        }

        public static void Frame()
        {
            frame++;
            // Real time advances a fixed 1/30 s per simulated frame in this stub, unlike Unity,
            // where realtimeSinceStartup follows the wall clock; WaitForSeconds below is timed on
            // it too.
            Time.realtimeSinceStartup += deltaTime;
            foreach (Behaviour b in Live().Where(b => !b.started))
            {
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (Behaviour b in Live().Where(b => b.started))
                if (b.isActiveAndEnabled) Call(b, "Update");
            Resume(false);
            Resume(true);
            Sweep();
        }

        static List<Behaviour> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();

        internal static void Call(Behaviour b, string message)
        {
            Type t = b.GetType();
            if (!messages.TryGetValue((t, message), out MethodInfo m))
            {
                for (Type k = t; m == null && k != null; k = k.BaseType)
                    m = k.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(t, message)] = m;
            }
            if (m == null || b.destroyed) return;
            // A message that returns IEnumerator, such as an IEnumerator Start, is only invoked
            // here, so its body never runs as a coroutine, unlike Unity, which starts it as one.
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        public static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        /// <summary>Walks the objects that turned active or inactive with g.</summary>
        internal static void Activate(GameObject g, bool on)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
            {
                if (on) Wake(b);
                else
                {
                    if (b.enabled && b.awoken) Call(b, "OnDisable");
                    StopCoroutines(b);
                }
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.m_Active) Activate(child.gameObject, on);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Behaviour owner) => routines.RemoveAll(c => ReferenceEquals(c.owner, owner));

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Log(e); more = false; }
            if (!more)
            {
                c.done = true;
                routines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.since = frame;
            if (c.wait is WaitForSeconds s) c.until = Time.realtimeSinceStartup + s.seconds;
            if (c.wait is IEnumerator nested) c.wait = StartCoroutine(c.owner, nested);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToList())
            {
                if (!routines.Contains(c)) continue;
                // Any other yielded value, such as WaitForFixedUpdate or an AsyncOperation, only
                // waits one frame in this stub, while Unity waits for that step or operation.
                bool ready = c.wait switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    WaitForSeconds _ => !endOfFrame && Time.realtimeSinceStartup >= c.until,
                    Coroutine nested => !endOfFrame && nested.done,
                    _ => !endOfFrame && c.since < frame,
                };
                if (ready) Step(c);
            }
        }

        static void Sweep()
        {
            while (doomed.Count > 0)
            {
                List<Object> list = doomed.ToList();
                doomed.Clear();
                // Destroyed behaviours get OnDisable here but never OnDestroy, unlike Unity, which
                // sends OnDestroy to each awoken behaviour it destroys.
                foreach (Object o in list.Where(o => !o.destroyed))
                {
                    if (o is GameObject g)
                    {
                        if (g.activeInHierarchy) Activate(g, false);
                        g.transform.m_Parent?.children.Remove(g.transform);
                        Kill(g);
                    }
                    else if (o is Component c)
                    {
                        if (c is Behaviour b)
                        {
                            if (b.isActiveAndEnabled && b.awoken) Call(b, "OnDisable");
                            StopCoroutines(b);
                        }
                        c.gameObject.components.Remove(c);
                        c.destroyed = true;
                    }
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                if (c is Behaviour b) StopCoroutines(b);
            }
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        /// <summary>
        /// Copies the whole tree of original as Unity does: serialized fields are copied, lists and
        /// arrays become new copies, references into the tree point to the copies, scene-wired
        /// listeners are re-pointed. Awake and OnEnable run on the copy at once.
        /// </summary>
        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToList())
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
            copy.transform.SetParent(parent);
            copy.SetActive(root.m_Active);
            return (T)map[original];
        }

        static GameObject Copy(GameObject g, GameObject parent, Dictionary<object, object> map)
        {
            GameObject n = new GameObject(g.name, g.transform.GetType());
            n.m_Active = parent != null && g.m_Active;
            if (parent != null)
            {
                n.transform.m_Parent = parent.transform;
                parent.transform.children.Add(n.transform);
            }
            map[g] = n;
            map[g.transform] = n.transform;
            foreach (Component c in g.components.Skip(1)) map[c] = n.Attach(c.GetType());
            foreach (Transform child in g.transform.children) Copy(child.gameObject, n, map);
            return n;
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case Object o:
                    return map.TryGetValue(o, out object m) ? m : o;
                case Events.UnityEventBase e:
                    return e.Copy(x => Map(x, map));
                case Array a:
                    Array na = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) na.SetValue(Map(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType:
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) nl.Add(Map(x, map));
                    return nl;
                default:
                    // Other field values, such as instances of [Serializable] classes, stay shared
                    // by reference with the original in this stub, whereas Unity's Instantiate
                    // gives the copy its own deep copy.
                    return v;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int since;
        internal float until;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
