// Stand-in for the Unity engine's object model (the engine is not rebuilt): objects and components,
// the Transform tree, Unity's null rule for destroyed objects, Instantiate, Destroy and Find, as
// the game's scripts rely on them. The frame loop that drives them is in PlayerLoop.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal readonly int id = ++PlayerLoop.lastId;
        [NonSerialized] string m_Name;

        /// <summary>
        /// Each object keeps its own name here, so a component's name is not its GameObject's name
        /// as in Unity, and a component starts with a null name.
        /// </summary>
        public string name { get => m_Name; set => m_Name = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && Dead(this);
        public override int GetHashCode() => id;
        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame; an object already destroyed is ignored.</summary>
        public static void Destroy(Object o)
        {
            if (!Dead(o) && !PlayerLoop.doomed.Contains(o)) PlayerLoop.doomed.Add(o);
        }

        /// <summary>
        /// Does nothing here; Unity moves the object into a scene that is kept when another scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }

        public static T Instantiate<T>(T original, Transform parent) where T : Object => PlayerLoop.Clone(original, parent);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Components on objects active in the hierarchy, enabled or not.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool m_Active = true;
        [NonSerialized] public readonly Transform transform;

        /// <summary>A RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            PlayerLoop.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && !destroyed && (transform.m_Parent is null || transform.m_Parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            bool was = activeInHierarchy;
            m_Active = value;
            if (was != activeInHierarchy) PlayerLoop.Activate(this, !was);
        }

        internal Component Attach(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            Component c = Attach(t);
            if (activeInHierarchy && c is Behaviour b) PlayerLoop.Wake(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>Self first, then depth first in child order; inactive objects are skipped unless asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool all)
        {
            if (!all && !activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children.ToList()) child.gameObject.Collect(found, all);
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        [NonSerialized] internal bool awoken, started;

        /// <summary>Calls OnEnable or OnDisable when the object is active.</summary>
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (awoken && gameObject.activeInHierarchy) PlayerLoop.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent => m_Parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// localPosition is left unchanged here; Unity's one-argument SetParent keeps the world
        /// position instead, so it rewrites localPosition.
        /// </summary>
        public void SetParent(Transform p)
        {
            bool was = gameObject.activeInHierarchy;
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
            if (was != gameObject.activeInHierarchy) PlayerLoop.Activate(gameObject, !was);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Only sizeDelta counts here; in Unity the rect also depends on the anchors and the
        /// parent's size, so anchors that stretch give a different rect.
        /// </summary>
        public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
    }

    public class Canvas : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
