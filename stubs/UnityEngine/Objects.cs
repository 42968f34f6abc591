// Stand-in for the Unity engine (not the real one): game objects, components, the transform tree,
// and the messages the engine sends to scripts (Awake, OnEnable, OnDisable, coroutines).
// The host program (host/Host.cs) builds the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject sits in one list that the host's frame loop reads, and scripts get their
    /// messages by reflection. Unlike Unity, Destroy removes a GameObject at once, where Unity
    /// waits for the end of the frame's update. It sends no OnDisable or OnDestroy, and destroying
    /// a component does nothing, where Unity would remove it.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool gone => destroyed;

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.gone, bGone = (object)b == null || b.gone;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The object and its children get no further messages and leave the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null) return;
            go.destroyed = true;
            GameObject.all.Remove(go);
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>()) script.coroutines.Clear();
            foreach (Transform child in go.transform) Destroy(child.gameObject);
        }

        /// <summary>
        /// Keeps the whole object (a component keeps the object it is on) when a level loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keep;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && !destroyed) (component as MonoBehaviour)?.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) HierarchyChanged(value);
        }

        void HierarchyChanged(bool active)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (destroyed) return;
                if (active) script.Enable();
                else { script.Send("OnDisable"); script.coroutines.Clear(); }
            }
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf && !child.gameObject.destroyed) child.gameObject.HierarchyChanged(active);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        internal override bool gone => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parent offsets are added. Unity also applies each parent's rotation and
            // scale, so a child of a scaled parent lands elsewhere there.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field. Setting it sends no OnEnable or OnDisable, and neither Enable nor
        /// the host's frame loop checks it, while Unity skips Update and OnGUI for a disabled
        /// script.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        bool awoken;
        internal bool started;

        internal class Coroutine
        {
            public string name;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        internal bool live => !gameObject.destroyed && gameObject.activeInHierarchy;

        internal static List<MonoBehaviour> Active() => GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        public static void print(object message) => Debug.Log(message);

        internal void Enable()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (!gameObject.destroyed) Send("OnEnable");
        }

        /// <summary>
        /// Calls the script's method of that name, if it has one; an exception is logged, as the
        /// engine does, and the game goes on.
        /// </summary>
        internal object Send(string message, params object[] args)
        {
            Type type = GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return method?.Invoke(this, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log("error: " + e.InnerException); return null; }
        }

        /// <summary>
        /// Runs the named method up to its first yield, then on later frames as it asks.
        /// </summary>
        public void StartCoroutine(string methodName, object value = null)
        {
            if (!live) return;
            IEnumerator body = Send(methodName, value) as IEnumerator;
            if (body == null) return;
            Coroutine routine = new Coroutine { name = methodName, body = body };
            coroutines.Add(routine);
            Advance(routine);
        }

        public void StopCoroutine(string methodName) => coroutines.RemoveAll(routine => routine.name == methodName);

        void Advance(Coroutine routine)
        {
            bool more;
            try { more = routine.body.MoveNext(); }
            catch (Exception e) { Debug.Log("error: " + e); more = false; }
            if (!more) { coroutines.Remove(routine); return; }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.until = wait == null ? 0 : Time.now + wait.seconds;
            routine.frame = Time.frameCount;
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine routine in coroutines.ToList())
            {
                WWW www = routine.body.Current as WWW;
                bool ready = routine.frame < Time.frameCount && (www?.isDone ?? routine.until <= Time.now + 1e-6);
                if (ready && live && coroutines.Contains(routine)) Advance(routine);
            }
        }
    }
}
