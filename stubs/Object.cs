// Stand-in for the Unity engine (not Unity): objects, components, transforms and the scene they live in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>The running scene: its objects, the clock and the destroys that are due.</summary>
    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static float time;
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) go.destroyed = true;
            objects.Clear();
            destroys.Clear();
        }

        /// <summary>The components of that type on the scene's active objects.</summary>
        internal static IEnumerable<T> Active<T>() where T : Component
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());
        }

        /// <summary>Carries out the destroys whose time has come.</summary>
        internal static void DestroyDue()
        {
            foreach (var due in destroys.Where(d => d.Value <= time).ToList())
            {
                destroys.Remove(due);
                if (due.Key is GameObject go) go.Remove();
                else if (due.Key is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
        }
    }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.Alive; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static Object Instantiate(Object original) { return Clone(original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Clone(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) World.destroys.Add(new KeyValuePair<Object, float>(obj, World.time + t));
        }

        /// <summary>Copies an object with its children and components into the scene, as "name(Clone)";
        /// references inside the original point at their copies.</summary>
        static Object Clone(Object original)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(root, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = root.name + "(Clone)";
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        /// <summary>
        /// Unity copies serialized lists and arrays by value and skips fields of types it cannot
        /// serialize, such as dictionaries; this stub copies each such field's reference, so a
        /// clone shares the original's list.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = from.GetType().Assembly != typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; internal set; } = true;

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            World.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Unity runs Awake and OnEnable on the new script inside AddComponent; this stub only
        /// attaches it, and the script first runs at Game's StartScripts.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Searches the whole tree, inactive children included; Unity's GetComponentInChildren
        /// skips inactive objects unless includeInactive is true.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Tree())
            {
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject go in child.gameObject.Tree()) yield return go;
        }

        /// <summary>Calls the method of that name on each script of the object, private ones too.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage by default logs an error when no script has the method; here a
            // miss is skipped silently.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        /// <summary>Takes the object and its children out of the scene.</summary>
        internal void Remove()
        {
            foreach (GameObject go in Tree().ToList())
            {
                go.destroyed = true;
                World.objects.Remove(go);
            }
            transform.SetParent(null, false);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        internal override bool Alive { get { return !destroyed && owner; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 position = this.position;
            Quaternion rotation = this.rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }
}
