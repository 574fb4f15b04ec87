// Stand-in for the Unity engine: its object model (Object, GameObject, Component, MonoBehaviour,
// Transform) and its frame loop, which the host program drives through the Host class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Unity clones a component's whole GameObject and returns the matching component, but
            // this stub accepts only a GameObject, so any other Object fails the cast.
            return (T)(Object)Host.Copy((GameObject)(Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Host.Copy((GameObject)(Object)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static Object FindObjectOfType(Type type) { return Host.FindOfType(type); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Sync();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Host.Sync();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Collect(found);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it runs no OnEnable or OnDisable until the next
        /// Host.Sync, while Unity calls them as it is set.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal bool isInvoke;
        internal bool done;
        internal double wakeTime;
        internal int wakeFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>
        /// Starts even on an inactive object, where Unity logs an error and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine, null, false); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName);
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            return Host.Start(this, (IEnumerator)m.Invoke(this, args), methodName, false);
        }

        public void StopCoroutine(string methodName)
        {
            // Also ends a pending Invoke of the same name, because Invoke stores its method name
            // too; in Unity only CancelInvoke does that.
            foreach (Coroutine c in Host.routines)
                if (c.owner == this && c.name == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.routines)
                if (c.owner == this && !c.isInvoke) c.done = true;
        }

        public void Invoke(string methodName, float time) { Host.Start(this, Invoked(methodName, time), methodName, true); }

        IEnumerator Invoked(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Send(this, methodName);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles = Vector3.zero;

        public Vector3 position
        {
            // World position is just the sum of local positions up the chain, so the parent
            // rotation and scale that Unity applies are ignored.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            // Angles add per axis rather than composing as rotations and are never wrapped into
            // 0..360, so this matches Unity only for turns about a single shared axis.
            get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        // Like Unity, a new parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                Vector3 worldAngles = eulerAngles;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
                eulerAngles = worldAngles;
                Host.Sync();
            }
        }

        public Transform FindChild(string name)
        {
            // Unity's Transform.Find also reads a name with slashes as a path down the hierarchy;
            // here it is matched as a plain name against direct children only.
            foreach (Transform child in children)
                if (child.name == name) return child;
            return null;
        }
    }

    /// <summary>
    /// The host-facing side of the stand-in (not Unity's API): scenes, registered resources, the
    /// frame loop and the input of the next frame.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static string pendingScene;
        internal static double now;
        internal static int frame;
        static int building;
        static bool syncing, dirty;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

        /// <summary>Destroys every object and returns the clock to zero, as at a new start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            pendingScene = null;
            now = 0;
            frame = 0;
            Time.deltaTime = 0;
            PlayerPrefs.values.Clear();
        }

        /// <summary>The first active object with that name, if any.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Holds the mouse button down at a world position during the next frame.</summary>
        public static void Touch(Vector3 position)
        {
            Input.mousePosition = position;
            Input.held = true;
        }

        public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }

        public static void RunFrame(float dt)
        {
            Time.deltaTime = dt;
            now += dt;
            frame++;
            Sync();
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started || !mb.live || mb.destroyed) continue;
                mb.started = true;
                IEnumerator routine = Send(mb, "Start") as IEnumerator;
                if (routine != null) Start(mb, routine, null, false);
            }
            Call("Update");
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && frame >= c.wakeFrame && now >= c.wakeTime - 1e-6) Step(c);
            routines.RemoveAll(c => c.done);
            Call("LateUpdate");
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (now < d.Value - 1e-6) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            Input.previousHeld = Input.held;
            Input.held = false;
            Input.keysDown.Clear();
            if (pendingScene != null) LoadNow();
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.live && !mb.destroyed) Send(mb, message);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) list.Add(mb);
            return list;
        }

        static void LoadNow()
        {
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            building++;
            try { scenes[scene](); }
            finally { building--; }
            Sync();
        }

        internal static void Sync()
        {
            if (building > 0) return;
            if (syncing) { dirty = true; return; }
            syncing = true;
            try
            {
                do
                {
                    dirty = false;
                    foreach (GameObject go in objects.ToArray())
                    {
                        bool on = go.activeInHierarchy;
                        foreach (Component c in go.components.ToArray())
                        {
                            MonoBehaviour mb = c as MonoBehaviour;
                            if (mb == null) continue;
                            if (on && !mb.awoken)
                            {
                                mb.awoken = true;
                                Send(mb, "Awake");
                            }
                            bool enable = on && mb.enabled && !mb.destroyed;
                            if (enable && !mb.live)
                            {
                                mb.live = true;
                                Send(mb, "OnEnable");
                            }
                            else if (!enable && mb.live)
                            {
                                Disable(mb);
                            }
                        }
                    }
                } while (dirty);
            }
            finally { syncing = false; }
        }

        static void Disable(MonoBehaviour mb)
        {
            mb.live = false;
            // Ends the behaviour's coroutines and Invokes whenever it stops being live, even when
            // only enabled turned false; Unity leaves coroutines running when a behaviour is
            // merely disabled and stops them only when its GameObject goes inactive or it is
            // destroyed.
            foreach (Coroutine c in routines)
                if (c.owner == mb) c.done = true;
            Send(mb, "OnDisable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
            methods[key] = found;
            return found;
        }

        internal static object Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null || m.GetParameters().Length > 0) return null;
            try { return m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
            return null;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name, bool isInvoke)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name, isInvoke = isInvoke };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (c.owner.destroyed || !c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                c.done = true;
                return;
            }
            // Any yielded value other than WaitForSeconds resumes on the next frame, so yielding a
            // nested coroutine or IEnumerator does not wait for it to finish as it does in Unity.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.wakeFrame = frame + 1;
            c.wakeTime = wait == null ? 0 : now + wait.seconds;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
                return;
            }
            MonoBehaviour mb = obj as MonoBehaviour;
            if (mb != null)
            {
                if (mb.live) Disable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            ((Component)obj).gameObject.components.Remove((Component)obj);
            obj.destroyed = true;
        }

        internal static Object FindOfType(Type type)
        {
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>Copies an object with its children and components; references to the
        /// original's own parts point at the copy's.</summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try { copy = CopyTree(original, null, map); }
            finally { building--; }
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                // The walk stops at MonoBehaviour, so a MonoBehaviour clone keeps Behaviour's
                // default enabled of true even when the original is disabled, unlike Unity. Also,
                // a List or other non-Object reference in a field is shared between original and
                // copy, while Unity's clone gets its own copy of serialized lists.
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            }
            Sync();
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped)) return mapped;
            Array array = value as Array;
            if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; ++i) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }
}
