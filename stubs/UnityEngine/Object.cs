// Stand-in for the Unity engine (not Unity's code): objects, components and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object b && this == b; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Calls no Awake or OnEnable on the copy, which Unity does at once for an active object;
        /// only Start runs later, from the host's frame.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            foreach (var pair in map.ToList())
                if (pair.Value is Component c)
                    foreach (var field in Fields(c.GetType()))
                        field.SetValue(c, Remap(field.GetValue(c), map));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)CloneMethod.Invoke(c, null);
                clone.gameObject = copy;
                clone.OnCopy();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children.ToList())
                Copy(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }

        static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Only public fields are remapped here, while Unity also copies private fields marked
        /// SerializeField as serialized data; such fields keep the memberwise copy, so their
        /// references still point into the original hierarchy.
        /// </summary>
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // Public fields are copied as the engine serializes them: references into the copied
        // hierarchy point at the copy; arrays, lists and serializable classes are copied deeply.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var to) ? to : o;
            if (value is Array a)
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            if (value is IList list)
            {
                var b = (IList)Activator.CreateInstance(list.GetType());
                foreach (var item in list) b.Add(Remap(item, map));
                return b;
            }
            if (value != null && value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().IsClass && !(value is string))
            {
                var b = CloneMethod.Invoke(value, null);
                foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(b, Remap(f.GetValue(b), map));
                return b;
            }
            return value;
        }

        /// <summary>
        /// Sends no OnDisable or OnDestroy message, which Unity does when the object goes.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj) Host.ToDestroy.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's behaviours.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault(c => ((Object)(object)c));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake on a new component at once; this stub calls nothing until Start.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) { Send(methodName, new object[0], true); }
        public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }, true); }

        internal void Send(string methodName, object[] args, bool needsReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                    received |= mb && mb.Call(methodName, args);
            if (!received && needsReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares the whole name only, while Unity reads a name that contains '/' as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Host.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        internal virtual void OnCopy() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal override void OnCopy() { started = false; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { Routine = routine, Owner = this };
            if (c.Step()) Host.Routines.Add(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Method(methodName, 0).Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }

        MethodInfo Method(string methodName, int parameters)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= parameters);
                if (m != null) return m;
            }
            return null;
        }

        // Calls the named method; a numeric value reaches a float or int parameter, and a
        // method returning IEnumerator runs as a coroutine.
        internal bool Call(string methodName, object[] args)
        {
            var m = Method(methodName, args.Length);
            if (m == null) return false;
            var ps = m.GetParameters();
            var values = ps.Select((p, i) => args[i] is IConvertible && p.ParameterType.IsPrimitive
                ? Convert.ChangeType(args[i], p.ParameterType) : args[i]).ToArray();
            try
            {
                if (m.Invoke(this, values) is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : Quaternion.Multiply(_parent.rotation, localRotation); }
            set { localRotation = _parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(_parent.rotation), value); }
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentLocal(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = value;
            if (value != null) value.children.Add(this);
        }

        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }

    /// <summary>
    /// Derives from Component here and sits beside the object's Transform, whereas Unity's
    /// RectTransform is a Transform subclass that takes its place.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
