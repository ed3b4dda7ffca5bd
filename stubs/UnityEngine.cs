// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// behaving as Unity documents them, plus the host part (Engine) that the example uses in place of
// the Unity player: scenes, the frame loop, input and triggers. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Host side of the stand-in: registers and loads scenes, runs frames, reports input. Not a
    /// Unity type; the example program and the tests drive the game through it.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double now;
        internal static long frame;
        internal static int pendingScene = -1;
        internal static Scene activeScene;
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Unloads the current scene and builds the one at buildIndex at once.</summary>
        public static void Load(int buildIndex)
        {
            pendingScene = -1;
            foreach (GameObject go in objects)
            {
                go.MarkDestroyed();
            }
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            timedDestroys.Clear();
            doomed.Clear();
            touching.Clear();
            activeScene = new Scene(scenes[buildIndex].Key, buildIndex);
            scenes[buildIndex].Value();
            foreach (Behaviour b in Behaviours())
            {
                Awake(b);
            }
        }

        /// <summary>Keeps a built object and its children out of the scene, as a prefab asset.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        public static void PressButton(string button) { buttonsDown.Add(button); }
        public static void ReleaseButton(string button) { buttonsUp.Add(button); }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--)
            {
                Frame();
            }
        }

        /// <summary>One frame in Unity's order: Start, Update, Invoke and coroutines, triggers, destruction.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            List<Behaviour> list = Behaviours();
            foreach (Behaviour b in list)
            {
                if (Alive(b))
                {
                    Awake(b);
                    if (b.enabled && !b.started)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                }
            }
            foreach (Behaviour b in list)
            {
                if (b.started && b.enabled && Alive(b))
                {
                    Call(b, "Update");
                }
            }
            foreach (Invocation inv in invokes.Where(i => i.due <= now + 1e-6).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.Gone)
                {
                    Call(inv.owner, inv.method);
                }
            }
            foreach (Routine r in routines.ToList())
            {
                // Coroutines here stop only when their owner is destroyed. An object deactivated
                // with SetActive(false) keeps its coroutines running in this stub, unlike Unity,
                // which stops all coroutines on a GameObject when it is deactivated.
                if (r.owner.Gone)
                {
                    routines.Remove(r);
                }
                else if (frame > r.frame && r.resumeAt <= now + 1e-6)
                {
                    Step(r);
                }
            }
            Triggers();
            foreach (KeyValuePair<Object, double> d in timedDestroys.Where(d => d.Value <= now + 1e-6).ToList())
            {
                timedDestroys.Remove(d);
                Object.Destroy(d.Key);
            }
            foreach (GameObject go in doomed.ToList())
            {
                go.MarkDestroyed();
                go.transform.SetParent(null);
            }
            objects.RemoveAll(o => o.Gone);
            doomed.Clear();
            buttonsDown.Clear();
            buttonsUp.Clear();
            keysDown.Clear();
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
        }

        internal static List<Behaviour> Behaviours()
        {
            return objects.Where(o => o.InScene).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
        }

        static bool Alive(Behaviour b)
        {
            return !b.Gone && b.gameObject.activeInHierarchy;
        }

        internal static void Awake(Behaviour b)
        {
            if (!b.awoken && Alive(b))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is logged and the game goes on, as in Unity.</summary>
        internal static bool Call(Component target, string name, params object[] args)
        {
            string key = target.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = now + time });
        }

        internal static void AddRoutine(MonoBehaviour owner, IEnumerator it)
        {
            Routine r = new Routine { owner = owner, it = it };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.it.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.resumeAt = r.it.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            timedDestroys.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        internal static void Doom(GameObject go)
        {
            if (!go.pendingDestroy)
            {
                go.pendingDestroy = true;
                doomed.Add(go);
            }
        }

        static bool Touchable(Collider c)
        {
            return c.enabled && !c.Gone && !c.gameObject.pendingDestroy && c.gameObject.activeInHierarchy;
        }

        /// <summary>Sends OnTriggerEnter / OnTriggerExit to both objects when two collider boxes begin or stop overlapping.</summary>
        static void Triggers()
        {
            List<Collider> colliders = objects.Where(o => o.InScene).SelectMany(o => o.components.OfType<Collider>()).Where(Touchable).ToList();
            HashSet<long> current = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Touchable(a) || !Touchable(b) || a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform) || !a.Overlaps(b))
                    {
                        continue;
                    }
                    long key = Math.Min(a.id, b.id) * 100000000L + Math.Max(a.id, b.id);
                    current.Add(key);
                    if (!touching.Contains(key))
                    {
                        Message(a.gameObject, "OnTriggerEnter", b);
                        Message(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
            foreach (long key in touching.Where(k => !current.Contains(k)))
            {
                Collider a = colliders.FirstOrDefault(c => c.id == key / 100000000L);
                Collider b = colliders.FirstOrDefault(c => c.id == key % 100000000L);
                if (a != null && b != null && Touchable(a) && Touchable(b))
                {
                    Message(a.gameObject, "OnTriggerExit", b);
                    Message(b.gameObject, "OnTriggerExit", a);
                }
            }
            touching = current;
        }

        internal static bool Message(GameObject go, string method, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                received |= Call(b, method, args);
            }
            return received;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public long frame;
            public double resumeAt;
        }
    }

    public class Object
    {
        static int ids;
        internal readonly int id = ++ids;
        internal bool destroyed;
        public string name;

        internal virtual bool Gone => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.Gone; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && Gone; }

        public override int GetHashCode() { return id; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original can be copied here; a component passed as the original
            // fails on this cast. Unity also accepts a component, clones its whole GameObject, and
            // returns the matching component of the copy.
            GameObject copy = (original as GameObject).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Behaviour b in copy.GetComponentsInChildren().OfType<Behaviour>())
            {
                Engine.Awake(b);
            }
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed in this stub. A component passed here, directly or
            // through the timed overload, is left in place, unlike Unity, which removes just that
            // component.
            GameObject go = obj as GameObject;
            if (go)
            {
                Engine.Doom(go);
            }
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                Engine.DestroyLater(obj, t);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, pendingDestroy;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool InScene => !Root.prefab;
        GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here. No OnEnable or OnDisable is sent and triggers are not
        /// updated, whereas Unity calls OnEnable and OnDisable on the object's scripts when it is
        /// activated or deactivated.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy && t.GetComponent<T>() != null)
                {
                    return t.GetComponent<T>();
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren().OfType<T>().FirstOrDefault();
        }

        internal IEnumerable<Component> GetComponentsInChildren()
        {
            if (!activeInHierarchy)
            {
                return Enumerable.Empty<Component>();
            }
            return components.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren()));
        }

        public void SendMessage(string methodName)
        {
            if (!Engine.Message(this, methodName))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Message(this, methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && !o.Gone);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that matches no object, defined or not, gives null in this stub. Unity throws
            // a UnityException when the tag is not defined in the project's tag list.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy && !o.Gone);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            copy.transform.SetParent(parent);
            // Only the local position is carried over, so copied children come out with identity
            // rotation. Unity keeps every child's rotation and scale in the clone.
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies fields shallowly, so a script field that points at an
                // object inside the original hierarchy still points at the original after copying.
                // Unity's Instantiate remaps such references to the matching objects in the clone.
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool Gone => destroyed || gameObject.Gone;

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public int childCount => children.Count;

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, ignoring the parent's
            // rotation and scale. In Unity, a parent's rotation and scale also move and stretch
            // the child's world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index) { return children[index]; }

        public bool IsChildOf(Transform other)
        {
            return this == other || (parent != null && parent.IsChildOf(other));
        }

        /// <summary>Keeps the world position, as Unity's SetParent(parent) does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        /// <summary>
        /// A plain field here. Switching it calls no OnEnable or OnDisable, as setting Unity's
        /// enabled does.
        /// </summary>
        public bool enabled = true;

        internal override Component Clone()
        {
            Behaviour b = (Behaviour)base.Clone();
            b.awoken = b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public void StartCoroutine(IEnumerator routine) { Engine.AddRoutine(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>A trigger box around its object's position.</summary>
    public abstract class Collider : Behaviour
    {
        internal abstract Vector3 Extents { get; }

        internal bool Overlaps(Collider other)
        {
            // Both shapes are treated as axis-aligned boxes around the object's position, with no
            // rotation, centre offset or scale. Any two overlapping colliders trigger here, while
            // Unity tests each collider's real shape and pose and sends trigger messages only when
            // one of the pair is marked as a trigger and a Rigidbody is involved.
            Vector3 d = transform.position - other.transform.position;
            Vector3 e = Extents + other.Extents;
            return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Extents => size * 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2f;
        internal override Vector3 Extents => new Vector3(radius, Math.Max(radius, height / 2), radius);
    }

    /// <summary>Holds the parameters the scripts set; triggers stay set, as nothing here consumes them.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public float speed = 1f;

        internal override Component Clone()
        {
            Animator a = (Animator)base.Clone();
            a.parameters = new Dictionary<string, bool>(parameters);
            return a;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public float volume = 1f;

        /// <summary>
        /// Play never ends on its own here, so a started source stays playing until Pause or Stop,
        /// whatever the clip length. In Unity, isPlaying turns false when a non-looping clip
        /// reaches its end, and Pause keeps the play position for resuming while Stop rewinds it.
        /// </summary>
        public bool isPlaying => playing && enabled;
        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
    }

    public class SkinnedMeshRenderer : Behaviour
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float dist = d.magnitude;
            return dist <= maxDistanceDelta || dist == 0f ? target : current + d / dist * maxDistanceDelta;
        }

        /// <summary>Turns the direction and blends the length, as Unity's Vector3.Slerp.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            float la = a.magnitude, lb = b.magnitude;
            if (la < 1e-6f || lb < 1e-6f)
            {
                return a + (b - a) * t;
            }
            Vector3 na = a / la, nb = b / lb;
            float dot = Math.Max(-1f, Math.Min(1f, na.x * nb.x + na.y * nb.y + na.z * nb.z));
            Vector3 side = nb - na * dot;
            if (side.magnitude < 1e-6f)
            {
                return a + (b - a) * t;
            }
            double angle = Math.Acos(dot) * t;
            return (na * (float)Math.Cos(angle) + side / side.magnitude * (float)Math.Sin(angle)) * (la + (lb - la) * t);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float ka = 1 - t, kb = t;
            if (dot < 0.9995f)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                ka = (float)(Math.Sin((1 - t) * angle) / sin);
                kb = (float)(Math.Sin(t * angle) / sin);
            }
            Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
            float len = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len);
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float dot = Math.Min(1f, Math.Abs(from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w));
            float angle = (float)(Math.Acos(dot) * 2 * 180 / Math.PI);
            return angle < 1e-3f ? to : Slerp(from, to, Math.Min(1f, maxDegreesDelta / angle));
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>
        /// NextDouble stays below 1, so max itself is never returned here. Unity's float
        /// Random.Range includes max in its range.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
    }

    /// <summary>Kept in memory for the life of the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void DeleteAll() { values.Clear(); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
    }

    /// <summary>Writes to standard error, Unity's console here.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>Reports the buttons and keys the host pressed for this frame.</summary>
    public static class Input
    {
        public static bool GetButtonDown(string buttonName) { return Engine.buttonsDown.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return Engine.buttonsUp.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public enum NetworkReachability
    {
        NotReachable
    }

    public static class Application
    {
        /// <summary>This machine has no internet.</summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        public static int loadedLevel => Engine.activeScene.buildIndex;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed model name in this stub; Unity reports the model of the device it runs on.
        /// </summary>
        public static string deviceModel => "Stand-in phone";
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// Only the index is stored here, and nothing reads it back. Unity switches the rendering
        /// settings to the chosen quality level.
        /// </summary>
        public static void SetQualityLevel(int index) { level = index; }
    }
}
