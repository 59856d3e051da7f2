// Stand-in for the Unity engine (UnityEngine): the objects, messages, coroutines and frame loop that
// the game's scripts rely on, with only the members that they call. Nothing is drawn or heard.
// Engine, at the bottom, is the host's entry: Unity itself would run the frames and send the taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        /// <summary>
        /// Copies the object's GameObject with its children and components. References inside the
        /// copy to objects of the original point at their copies; Awake and OnEnable run once the
        /// copy is under an active parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone.Tree(source, map);
            Clone.Fields(map);
            copy.transform.SetParent(parent, worldPositionStays);
            if (copy.activeInHierarchy) copy.Propagate(true);
            return (T)map[original];
        }

        /// <summary>
        /// Destruction happens at once, so OnDisable and OnDestroy run inside this call and the
        /// object equals null on the very next line; Unity delays the destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.DestroyTree();
                go.transform.parent?.children.Remove(go.transform);
                Engine.roots.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                Engine.Dispose(c, c.gameObject.activeInHierarchy);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            // A child marks its whole root hierarchy to be kept across scene loads, where Unity
            // applies this only to root objects and warns for others.
            go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            // Every object gets a RectTransform, while in Unity a new GameObject has a plain
            // Transform.
            transform = new RectTransform();
            transform.Attach(this);
            components.Add(transform);
            if (root) Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            components.Add(component);
            Clone.Defaults(component);
            if (activeInHierarchy) Engine.Activate(component);
            return component;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        internal void AfterParentChange(bool was)
        {
            if (was != activeInHierarchy) Propagate(!was);
        }

        // Sends OnEnable (and a first Awake) or OnDisable to every object whose activeInHierarchy
        // just changed: this one and its active descendants.
        internal void Propagate(bool active)
        {
            foreach (Component c in components.ToArray())
            {
                if (active) Engine.Activate(c);
                else Engine.Deactivate(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
            }
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            bool active = activeInHierarchy;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray()) Engine.Dispose(c, active);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
        }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // World position is the parents' local positions summed; eulerAngles plays no part and
            // there is no scale, whereas Unity applies each parent's rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
            if (worldPositionStays) position = world;
            gameObject.AfterParentChange(was);
        }
    }

    public class RectTransform : Transform
    {
        public void SetAsLastSibling()
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even on an inactive object, where Unity logs an error and
            // starts nothing; here it is dropped at the next frame, since Frame ends coroutines
            // whose owner is inactive.
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.done) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        /// <summary>Stops that coroutine if this behaviour started it; one of another's runs on.</summary>
        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null && coroutine.owner == this) coroutine.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.now + time));
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            // Only WaitForSeconds delays past the next frame: any other yielded value, a Coroutine
            // or nested IEnumerator included, resumes one frame later, where Unity waits for the
            // yielded coroutine to finish.
            resumeAt = Engine.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        /// <summary>
        /// Comparison is exact, component by component; Unity's Vector3 == treats vectors closer
        /// than about 1e-5 as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x}, {y}, {z})";
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    /// <summary>A picture by name; the game's art is not here, so every sprite is a blank placeholder.</summary>
    public class Sprite : Object { }

    /// <summary>A sound by name; blank placeholders stand for the missing clips.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound plays and isPlaying stays true until Pause, even for a clip that does not loop;
        /// in Unity it turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        internal readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Camera : Behaviour
    {
        // The view looks down z from 10 units back, so a screen point lands at the camera's depth.
        public static Camera main { get; } = new Camera();
        /// <summary>
        /// x and y pass through unchanged, one screen pixel to one world unit; Unity maps the point
        /// through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, p.y, p.z - 10);
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        /// <summary>
        /// Every frame lasts exactly 1/60 second, unlike Unity's measured frame time.
        /// </summary>
        public static float deltaTime => Engine.deltaTime;
    }

    public static class Input
    {
        internal static bool released;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// True only for button 0, and only in the one frame after Engine.Release; other buttons
        /// never report a release.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The host's part of the engine: runs the frames, loads scenes through the host's builder and
    /// sends the player's taps, drags and releases, as Unity would.
    /// </summary>
    public static class Engine
    {
        public const float deltaTime = 1f / 60;
        internal static double now;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static string pendingScene;
        private static bool releaseNext;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Builds what the named scene holds, once its load has cleared the old one.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Destroys every object and starts again at time 0, with PlayerPrefs kept in that file.</summary>
        public static void Reset(string prefsFile)
        {
            foreach (GameObject go in roots.ToArray()) Object.Destroy(go);
            coroutines.Clear();
            invokes.Clear();
            now = 0;
            pendingScene = null;
            releaseNext = Input.released = false;
            PlayerPrefs.Open(prefsFile);
        }

        public static void Frame()
        {
            now += deltaTime;
            Input.released = releaseNext;
            releaseNext = false;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in roots.ToArray())
                {
                    if (!go.keep) Object.Destroy(go);
                }
                SceneBuilder?.Invoke(scene);
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && Runs(b)) Send(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (now >= c.resumeAt - 1e-6) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var invoke in invokes.Where(i => now >= i.at - 1e-6).ToArray())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.destroyed) Send(invoke.owner, invoke.method);
            }
            Input.released = false;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / deltaTime); i++) Frame();
        }

        /// <summary>A release of the mouse or a touch at that screen point, seen by the next frame.</summary>
        public static void Release(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            releaseNext = true;
        }

        /// <summary>
        /// A tap on the object: its click handlers run when the pointer's ray would hit it, that is
        /// when it is active and its Image, if it has one, is enabled and a raycast target.
        /// </summary>
        public static bool Tap(GameObject target)
        {
            if (!Hit(target)) return false;
            var data = new PointerEventData();
            foreach (IPointerClickHandler h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
            return true;
        }

        /// <summary>
        /// Drags the object and lets it go over the target: the drop goes to the first object from
        /// the target up its parents that takes drops, when the ray would hit the target.
        /// </summary>
        public static bool Drag(GameObject dragged, GameObject target)
        {
            var data = new PointerEventData { pointerDrag = dragged };
            foreach (IBeginDragHandler h in dragged.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
            foreach (IDragHandler h in dragged.GetComponents<IDragHandler>()) h.OnDrag(data);
            bool dropped = false;
            if (Hit(target))
            {
                for (Transform t = target.transform; t != null && !dropped; t = t.parent)
                {
                    foreach (IDropHandler h in t.gameObject.GetComponents<IDropHandler>())
                    {
                        h.OnDrop(data);
                        dropped = true;
                    }
                }
            }
            if (dragged != null)
            {
                foreach (IEndDragHandler h in dragged.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
            }
            return dropped;
        }

        private static bool Hit(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            Image image = target.GetComponent<Image>();
            return image == null || (image.enabled && image.raycastTarget);
        }

        private static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour b) || b.destroyed) return;
            if (!behaviours.Contains(b)) behaviours.Add(b);
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Deactivate(Component c)
        {
            if (c is MonoBehaviour b && b.awoken && b.enabled) Send(b, "OnDisable");
        }

        internal static void Dispose(Component c, bool active)
        {
            if (c is MonoBehaviour b && b.awoken)
            {
                if (active && b.enabled) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour m) behaviours.Remove(m);
        }

        // Calls a message method, private ones too, declared on the behaviour's class or a base.
        internal static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    // Instantiate's copy: the objects first, then their serialized fields, with references into the
    // original remapped to the copies, as Unity copies a prefab.
    internal static class Clone
    {
        internal static GameObject Tree(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name; Unity names the copied root with "(Clone)"
            // appended.
            var copy = new GameObject(source.name, false);
            if (!source.activeSelf) copy.SetActive(false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                component.Attach(copy);
                copy.components.Add(component);
                map[c] = component;
            }
            foreach (Transform child in source.transform.children)
            {
                Tree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal static void Fields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.ToArray())
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (Serialized(f)) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                    }
                }
            }
        }

        // As Unity's serializer does, a serialized array starts empty rather than null.
        internal static void Defaults(Component component)
        {
            for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f) && f.FieldType.IsArray && f.GetValue(component) == null) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
            }
        }

        private static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) return false;
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            return t.IsPrimitive || t.IsEnum || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o when map.TryGetValue(o, out Object copy):
                    return copy;
                case Array array:
                    var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
                    return result;
                case Events.UnityEvent e:
                    return e.Copy(target => target is Object o && map.TryGetValue(o, out Object copy) ? copy : target);
                default:
                    // Other values, including serializable class instances and lists, are shared
                    // by reference between original and copy, whereas Unity's Instantiate gives
                    // the copy its own deep copy of them.
                    return value;
            }
        }
    }
}
