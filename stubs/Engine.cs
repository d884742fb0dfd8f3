// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and
// their messages, scenes, and the frame loop that the Unity player runs. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>
        /// Only GameObject originals work here. A Component original throws InvalidCastException,
        /// unlike Unity, which clones the component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = ((GameObject)(Object)original).Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Player.Wake(clone);
            return (T)(Object)clone;
        }

        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        /// <summary>The components of that type on active objects.</summary>
        public static Object[] FindObjectsOfType(Type type) => Player.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, self = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Player.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (activeInHierarchy && component is MonoBehaviour b) Player.Wake(b);
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            List<GameObject> tree = Tree().ToList();
            HashSet<GameObject> before = tree.Where(g => g.activeInHierarchy).ToHashSet();
            self = value;
            foreach (GameObject g in tree)
            {
                if (g.activeInHierarchy && !before.Contains(g)) Player.Wake(g, false);
                else if (!g.activeInHierarchy && before.Contains(g)) Player.Sleep(g);
            }
        }

        public static GameObject Find(string name) => Player.Active().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Player.Active().FirstOrDefault(g => g.tag == tag);

        public void SendMessage(string methodName, object value)
        {
            // A method name that no behaviour defines is silently ignored here, unlike Unity,
            // whose SendMessage logs an error for a missing receiver by default.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, self = self };
            copy.transform.SetParent(parent);
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) copy.Attach(c.Copy());
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Collider : Component { }

    /// <summary>Positions and rotations are kept as set; a parent's move does not carry its children.</summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Vector3 localEulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target)
        {
            if (target) rotation = Quaternion.LookRotation(target.position - position);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string methodName;
        internal object waitFor;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, enabledNow;
        internal List<(float due, string method)> invokes = new List<(float, string)>();
        internal List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName), methodName);

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { routine = routine, methodName = methodName, owner = this };
            routines.Add(c);
            Player.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines.Where(c => c.methodName == methodName).ToList())
            {
                c.done = true;
                routines.Remove(c);
            }
        }

        public static void print(object message) => Debug.Log(message);

        /// <summary>Calls a method of this behaviour by name, whatever its access; null when there is none.</summary>
        internal object Call(string methodName, params object[] args)
        {
            (Type, string, int) key = (GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return args.Length == 1 ? Call(methodName) : null;
            object[] values = args.Zip(method.GetParameters(), (a, p) => a is IConvertible && p.ParameterType.IsPrimitive ? Convert.ChangeType(a, p.ParameterType) : a).ToArray();
            try
            {
                return method.Invoke(this, values);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = copy.enabledNow = false;
            copy.invokes = new List<(float, string)>();
            copy.routines = new List<Coroutine>();
            return copy;
        }
    }

    /// <summary>
    /// The Unity player's part: scenes built by code registered under their names, and frames.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Action> nextFrame = new List<Action>();
        internal static string pending;
        static bool building;
        public static string scene { get; private set; }
        public static int frameCount { get; private set; }

        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>Destroys every object and sets the clock, input and device back to a new start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            nextFrame.Clear();
            pending = scene = null;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            Input.Clear();
            Application.quit = false;
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static void Later(Action action) => nextFrame.Add(action);

        public static void Load(string sceneName)
        {
            List<GameObject> gone = objects.Where(g => !Root(g).kept).ToList();
            foreach (GameObject g in gone.Where(g => g.activeInHierarchy)) Sleep(g);
            foreach (GameObject g in gone)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            scene = sceneName;
            building = true;
            try { scenes[sceneName](); }
            finally { building = false; }
            foreach (GameObject g in objects.ToList()) Wake(g, false);
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Action action in nextFrame.ToArray())
            {
                nextFrame.Remove(action);
                Guard(action);
            }
            List<MonoBehaviour> live = Behaviours(true);
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                if (Live(b, true)) b.Call("Start");
            }
            Each(live, "Update");
            foreach (MonoBehaviour b in Behaviours(false))
                foreach (var call in b.invokes.Where(i => i.due <= Time.time).ToList())
                {
                    b.invokes.Remove(call);
                    if (Live(b, false)) b.Call(call.method);
                }
            foreach (MonoBehaviour b in Behaviours(true))
                foreach (Coroutine c in b.routines.ToArray())
                    if (!c.done && Live(b, true) && c.frame < frameCount && Ready(c)) Step(c);
            Each(live, "LateUpdate");
            Input.Clear();
            if (pending != null)
            {
                string next = pending;
                pending = null;
                Load(next);
            }
        }

        static void Each(List<MonoBehaviour> live, string message)
        {
            foreach (MonoBehaviour b in live)
                if (Live(b, true)) b.Call(message);
        }

        static List<MonoBehaviour> Behaviours(bool activeOnly) =>
            objects.Where(g => !activeOnly || g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b, bool active) => b.gameObject && (!active || b.gameObject.activeInHierarchy);

        /// <summary>
        /// Any other yielded value, such as a nested IEnumerator or Coroutine, resumes on the next
        /// frame here. Unity waits until that nested coroutine finishes.
        /// </summary>
        static bool Ready(Coroutine c) => c.waitFor switch
        {
            WaitForSeconds _ => Time.time >= c.until,
            WWW www => www.isDone,
            _ => true,
        };

        internal static void Step(Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext())
                {
                    c.waitFor = c.routine.Current;
                    if (c.waitFor is WaitForSeconds w) c.until = Time.time + w.seconds;
                    c.frame = frameCount;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            c.done = true;
            c.owner.routines.Remove(c);
        }

        internal static void Wake(GameObject g, bool tree = true)
        {
            foreach (GameObject o in tree ? g.Tree().ToList() : new List<GameObject> { g })
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (building || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
            if (!b.enabledNow && b.gameObject.activeInHierarchy)
            {
                b.enabledNow = true;
                b.Call("OnEnable");
            }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.enabledNow).ToArray())
            {
                b.enabledNow = false;
                b.Call("OnDisable");
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => Player.pending = sceneName;
    }
}
