// Stand-in for the Unity engine: the object model, the life cycle and the frame loop that the
// game's scripts rely on. Not the engine: no physics and no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Takes effect at once, so the object and its children are gone before the caller's next
        /// line, whereas Unity's Destroy waits until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            foreach (Transform child in obj.transform) Destroy(child.gameObject);
            foreach (Component c in obj.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b && b.awoken) b.Call("OnDestroy");
            }
            obj.transform.SetParent(null);
            Engine.objects.Remove(obj);
        }

        // Copies the object with its children and components; fields that point inside the
        // original point at the copies.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            Engine.AwakeTree(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.AwakeTree(this);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.AwakeTree(this);
        }

        /// <summary>
        /// Delivers to inactive objects too, whereas Unity sends no message to an inactive object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName, value);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, due = Time.now + time });
        public void CancelInvoke() => Engine.pending.RemoveAll(p => p.owner == this && p.method != null);
        public void CancelInvoke(string methodName) => Engine.pending.RemoveAll(p => p.owner == this && p.method == methodName);
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Pending { owner = this, routine = routine });

        internal bool Call(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " " + e.InnerException.StackTrace?.Split('\n')[0].Trim());
            }
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent => parentTransform;
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get => parent ? parent.position + Turn(localPosition, parent.eulerAngles.z) : localPosition;
            set => localPosition = parent ? Turn(value - parent.position, -parent.eulerAngles.z) : value;
        }

        public Vector3 eulerAngles
        {
            get => parent ? parent.eulerAngles + localEulerAngles : localEulerAngles;
            set => localEulerAngles = parent ? value - parent.eulerAngles : value;
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public void SetParent(Transform newParent)
        {
            Vector3 p = position, e = eulerAngles;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            eulerAngles = e;
        }

        public void Translate(float x, float y, float z) => position += Turn(new Vector3(x, y, z), eulerAngles.z);
        public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
        /// <summary>
        /// Matches direct children by name only, whereas Unity's Find also accepts a path such as
        /// Bow/Aim that reaches grandchildren.
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    // The host's side of the stand-in (not a Unity API): the host registers the scene builder,
    // runs frames of a given length and sets the mouse.
    public static class Engine
    {
        internal class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal IEnumerator routine;
            internal double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> pending = new List<Pending>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string sceneName;
        internal static bool loading;
        public static bool quitting { get; internal set; }
        public static IEnumerable<GameObject> Objects => objects.ToList();
        public static IEnumerable<KeyValuePair<string, int>> Prefs => PlayerPrefs.values.OrderBy(p => p.Key);

        public static void AddScene(string name, Action build) => scenes[name] = build;

        internal static void Load(string name)
        {
            foreach (GameObject o in objects.Where(o => !o.transform.parent).ToList()) Object.Destroy(o);
            pending.Clear();
            sceneName = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject o in objects.Where(o => !o.transform.parent).ToList()) AwakeTree(o);
        }

        internal static void AwakeTree(GameObject o)
        {
            if (loading || !o.activeInHierarchy) return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (Transform child in o.transform) AwakeTree(child.gameObject);
        }

        internal static void Resume(Pending p)
        {
            if (!p.routine.MoveNext()) return;
            p.due = Time.now + (p.routine.Current is WaitForSeconds w ? w.seconds : 0);
            pending.Add(p);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all.Where(b => b && !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in all)
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("Update");
            // A coroutine started during this frame's Update that yields null is already due, so
            // it resumes within this same frame, whereas Unity resumes it on the next frame.
            foreach (Pending p in pending.Where(p => p.due <= Time.now).OrderBy(p => p.due).ToList())
            {
                // Only a destroyed owner stops a pending call here, whereas Unity also stops an
                // object's coroutines when its GameObject is deactivated.
                if (!pending.Remove(p) || !p.owner) continue;
                if (p.routine != null) Resume(p);
                else p.owner.Call(p.method);
            }
            Input.EndFrame();
        }

        public static void SetMouse(float x, float y, bool pressed) => Input.Set(new Vector3(x, y, 0), pressed);
    }
}
