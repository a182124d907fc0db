// Stand-in for the game engine's object model (UnityEngine: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Written from the callers in src/ and shared/ENGINE.md; no rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return o is null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Clone(original); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

        public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        /// <summary>
        /// This stub marks the root of whatever hierarchy the target is in, while Unity's
        /// DontDestroyOnLoad only works for root GameObjects or components on them.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) { return Engine.SceneComponents(type).FirstOrDefault(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static T[] FindObjectsOfType<T>() where T : Object { return Engine.SceneComponents(typeof(T)).Cast<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool keepOnLoad;
        bool _active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _active; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }

        /// <summary>
        /// Deactivating only clears the flag here and calls nothing on the components, while Unity
        /// calls OnDisable on the affected behaviours when an object goes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        internal Component GetComponent(Type type) { return Live().FirstOrDefault(type.IsInstanceOfType); }

        IEnumerable<Component> Live() { return components.Where(c => !c.destroyed); }

        public T GetComponent<T>() { return Live().OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return Live().OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.Live().OfType<T>()).ToArray(); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

        public static GameObject Find(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, routine); }
    }

    /// <summary>World position is the parent's world position plus the local one; rotation and scale are not applied.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 angles;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }

        internal Transform root { get { return _parent == null ? this : _parent.root; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Only direct children are matched, by exact name, while Unity's Transform.Find also
        /// accepts a slash-separated path to reach deeper descendants.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => !c.destroyed && c.name == n); }

        public Transform FindChild(string n) { return Find(n); }

        public void Rotate(Vector3 eulerAngles) { angles = angles + eulerAngles; }

        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

        public IEnumerator GetEnumerator() { return children.Where(c => !c.destroyed).ToList().GetEnumerator(); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// This stub ignores min and max, while Unity's RangeAttribute keeps them in public min and
        /// max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
