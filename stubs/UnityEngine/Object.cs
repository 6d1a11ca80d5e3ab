// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
// Only the members that the game's scripts, the other stand-ins and the start use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null and is false in a condition.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return ReferenceEquals(this, o); }

        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        // Clones the whole hierarchy with every component's fields; references that point inside the
        // original point at the copies, as with a prefab. Awake and OnEnable run once it is in place.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here: passing a component throws
            // InvalidCastException, unlike Unity, which clones that component's object and returns
            // the copied component.
            GameObject copy = Copy((GameObject)(Object)original, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy)
            {
                Engine.Activate(copy);
            }
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, unlike Unity, which appends (Clone) to it.
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localEuler = src.transform.localEuler;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // The memberwise copy takes every field, private and non-serialized ones too, and
                // leaves plain class instances shared between original and copy, unlike Unity,
                // which copies only serialized fields, deep-copying serializable classes, and
                // leaves other fields at their initial values.
                var k = (Component)c.MemberwiseClone();
                k.id = ++lastId;
                k.gameObject = go;
                k.Fresh();
                go.components.Add(k);
                Engine.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children)
            {
                Copy(child.gameObject, map).transform.Attach(go.transform);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object m))
                    {
                        f.SetValue(c, m);
                    }
                    else if (v is IList list && (v is Array || v.GetType().IsGenericType))
                    {
                        IList copy = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
                        for (int i = 0; i < copy.Count; i++)
                        {
                            if (copy[i] is Object e && map.TryGetValue(e, out Object me))
                            {
                                copy[i] = me;
                            }
                        }
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        // Destruction is immediate here: the object and its children are deactivated and detached.
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Engine.Deactivate(go);
                }
                go.transform.Attach(null);
                // No OnDestroy message is sent to the scripts of the object or its children,
                // unlike Unity, which sends it to them.
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // Here too no OnDestroy message is sent, unlike Unity.
                c.OnDeactivate();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed)
            {
                return;
            }
            bool parentActive = transform.parentT is null || transform.parentT.gameObject.activeInHierarchy;
            activeSelf = value;
            if (parentActive)
            {
                if (value)
                {
                    Engine.Activate(this);
                }
                else
                {
                    Engine.Deactivate(this);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            // As Unity's serializer does, public lists start empty rather than null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                {
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            }
            components.Add(c);
            Engine.components.Add(c);
            if (activeInHierarchy && !Engine.building)
            {
                c.OnActivate();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // Depth first, this object first. Without includeInactive only active objects are searched.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                Collect(this, includeInactive, list);
            }
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            foreach (Component c in go.components)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                if (includeInactive || child.gameObject.activeSelf)
                {
                    Collect(child.gameObject, includeInactive, list);
                }
            }
        }

        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too, unlike Unity, whose GetComponentInParent without
            // includeInactive skips inactive objects.
            for (Transform t = transform; !(t is null); t = t.parentT)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives no objects here, unlike Unity, which throws.
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        // Engine hooks: a fresh copy, its object becoming active in the hierarchy, and becoming inactive.
        internal virtual void Fresh()
        {
        }

        internal virtual void OnActivate()
        {
        }

        internal virtual void OnDeactivate()
        {
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value && !live)
                    {
                        live = true;
                        Enabled();
                    }
                    else if (!value && live)
                    {
                        live = false;
                        Disabled();
                    }
                }
            }
        }

        internal override void Fresh()
        {
            awoken = started = live = false;
        }

        internal override void OnActivate()
        {
            if (!awoken)
            {
                awoken = true;
                WakeUp();
            }
            if (isEnabled && !live && gameObject.activeInHierarchy)
            {
                live = true;
                Enabled();
            }
        }

        internal override void OnDeactivate()
        {
            if (live)
            {
                live = false;
                Disabled();
            }
        }

        internal virtual void WakeUp()
        {
        }

        internal virtual void Enabled()
        {
        }

        internal virtual void Disabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal override void WakeUp() { Engine.Send(this, "Awake"); }

        internal override void Enabled() { Engine.Send(this, "OnEnable"); }

        internal override void Disabled() { Engine.Send(this, "OnDisable"); }

        // Coroutines stop when the object is deactivated, not when the script is disabled.
        internal override void OnDeactivate()
        {
            base.OnDeactivate();
            Engine.StopCoroutines(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.After(this, time, () => Engine.Send(this, methodName)); }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                return parentT is null ? s : Vector3.Scale(parentT.lossyScale, s);
            }
        }

        float worldAngle { get { return (parentT is null ? 0 : parentT.worldAngle) + localEuler.z; } }

        // World position: the local position scaled and turned about z by the parents.
        public Vector3 position
        {
            get
            {
                if (parentT is null)
                {
                    return localPosition;
                }
                Vector3 p = Rotate(Vector3.Scale(localPosition, parentT.lossyScale), parentT.worldAngle);
                return parentT.position + p;
            }
            set
            {
                if (parentT is null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = parentT.lossyScale;
                Vector3 p = Rotate(value - parentT.position, -parentT.worldAngle);
                localPosition = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(parentT is null ? localEuler : parentT.rotation.eulerAngles + localEuler); }
            set { localEuler = parentT is null ? value.eulerAngles : value.eulerAngles - parentT.rotation.eulerAngles; }
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                bool was = gameObject.activeInHierarchy;
                Attach(value);
                position = p;
                rotation = r;
                bool now = gameObject.activeInHierarchy;
                if (was && !now)
                {
                    Engine.Deactivate(gameObject);
                }
                else if (!was && now)
                {
                    Engine.Activate(gameObject);
                }
            }
        }

        internal void Attach(Transform value)
        {
            if (!(parentT is null))
            {
                parentT.children.Remove(this);
            }
            parentT = value is null || value.destroyed ? null : value;
            if (!(parentT is null))
            {
                parentT.children.Add(this);
            }
        }

        public Transform root { get { return parentT is null ? this : parentT.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public class ScriptableObject : Object
    {
    }
}
