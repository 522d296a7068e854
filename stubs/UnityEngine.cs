// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and the
// example call, plain state, and a small frame loop with a scene registry (Engine) that the
// example drives in place of the real player. No rendering, physics simulation or audio.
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

        /// <summary>
        /// Only a null reference is false here; Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public GameObject parent;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            this.parent = parent;
            this.active = active;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Names are matched whole in this stub, while Unity treats a name containing / as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// In this stub any tag that no active object carries gives null. Unity also gives null for
        /// a tag that is defined but unused, but it throws for a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Console.WriteLine(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Coroutine c = StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
            c.methodName = methodName;
            return c;
        }

        /// <summary>Stops this behaviour's coroutines that were started by the name methodName.</summary>
        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Rotate(float x, float y, float z)
        {
            // This stub adds the angles to the stored Euler angles, while Unity composes the turn
            // in local space. The two agree only in simple cases, such as a turn about y with x
            // and z at zero.
            rotation = Quaternion.Euler(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    /// <summary>Kept as Euler angles, wrapped to 0..360; no quaternion maths is needed here.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        static float Wrap(float a) { return ((a % 360f) + 360f) % 360f; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }

    public class Rigidbody : Component { public bool isKinematic; }

    public class Collider : Component { public bool isTrigger; }

    public class Collision { public GameObject gameObject; }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string state = "";
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void Play(string stateName) { state = stateName; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>Integer range, max exclusive, as in Unity.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        /// <summary>
        /// An unregistered name gives -1, the no-load value, so the call does nothing; Unity
        /// reports an error for a scene that is not in the build.
        /// </summary>
        public static void LoadLevel(string name) { Engine.pending = Engine.scenes.FindIndex(s => s.Key == name); }
        public static void LoadLevel(int index) { Engine.pending = index; }
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit() { Console.WriteLine("quit"); Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this run, while Unity's PlayerPrefs keep them between
        /// runs.
        /// </summary>
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider a, Collider b) { Engine.ignored.Add(Tuple.Create(a, b)); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { Console.WriteLine("gizmo: sphere " + center + " radius " + radius + " color " + color); }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { Console.WriteLine("gizmo: icon " + name + " at " + center); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }

    /// <summary>
    /// The player loop in place of Unity's: scenes registered in build order, a frame that runs
    /// Start, Update and due coroutines on active objects, scene loads applied at the end of a
    /// frame, and the trigger and collision messages that the physics engine would send.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Tuple<Collider, Collider>> ignored = new List<Tuple<Collider, Collider>>();
        internal static int pending = -1;
        internal static int loadedLevel;
        public static bool quit;
        static double scaledTime;

        public static string loadedScene { get { return scenes[loadedLevel].Key; } }

        public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Replaces the scene's objects with the pending scene's; statics stay.</summary>
        public static void ApplyLoad()
        {
            if (pending < 0) return;
            loadedLevel = pending;
            pending = -1;
            objects.Clear();
            coroutines.Clear();
            ignored.Clear();
            Console.WriteLine("scene: " + loadedScene);
            scenes[loadedLevel].Value();
        }

        public static IEnumerable<Behaviour> ActiveBehaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            foreach (Behaviour b in ActiveBehaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (Behaviour b in ActiveBehaviours().Where(b => b.started))
            {
                Send(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.resumeAt <= scaledTime + 1e-6) Step(c);
            }
            ApplyLoad();
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = scaledTime + (wait == null ? 0 : wait.seconds);
            coroutines.Add(c);
        }

        public static void Send(Component target, string message, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(target, args);
        }

        static bool Ignored(Collider a, Collider b)
        {
            return ignored.Any(p => (p.Item1 == a && p.Item2 == b) || (p.Item1 == b && p.Item2 == a));
        }

        /// <summary>a enters b's trigger: OnTriggerEnter on the behaviours of both.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            // This stub sends the messages to both objects whatever their isTrigger flags and with
            // no Rigidbody needed. In Unity the pair needs a trigger collider and a Rigidbody on
            // at least one side.
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (Ignored(ca, cb)) return;
            foreach (Behaviour x in a.components.OfType<Behaviour>().ToList()) Send(x, "OnTriggerEnter", cb);
            foreach (Behaviour x in b.components.OfType<Behaviour>().ToList()) Send(x, "OnTriggerEnter", ca);
        }

        /// <summary>a hits b: OnCollisionEnter on the behaviours of both.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (Ignored(ca, cb)) return;
            foreach (Behaviour x in a.components.OfType<Behaviour>().ToList()) Send(x, "OnCollisionEnter", new Collision { gameObject = b });
            foreach (Behaviour x in b.components.OfType<Behaviour>().ToList()) Send(x, "OnCollisionEnter", new Collision { gameObject = a });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
}
