// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): not the real engine. It draws
// nothing and has no physics step; it holds the members that src/ calls, plus a host side (marked so) with
// which example/ and tests/ do the engine's part: build scenes, run frames, set the pointer and deliver
// the contacts that physics would give, through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// The rotation argument is ignored here, unlike Unity, which applies it. The copy's
        /// components also share object references with the original, where Unity remaps those that
        /// point inside the copied hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Removal is immediate here, while Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.objects.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        public static void DontDestroyOnLoad(GameObject obj)
        {
            obj.kept = true;
            foreach (Transform child in obj.transform.children)
            {
                DontDestroyOnLoad(child.gameObject);
            }
        }

        // Host side: the components of type T on the active objects of the running scene, oldest first.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                T c = go.GetComponent<T>();
                if (c != null && go.activeInHierarchy)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Transform is not in the component list, so GetComponent&lt;Transform&gt;() gives null
        /// here, unlike Unity, which returns the transform.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        // Host side: Awake runs at once, Start before the behaviour's first Update.
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        // Host side: calls the method, private or not, on each behaviour while the object is active.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Engine.Call(c, methodName, value);
                }
            }
        }

        // Host side: an object of the running scene by name, shown or hidden.
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
            {
                Engine.Call(c, "Awake");
            }
            return c;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            if (parent != null)
            {
                parent.children.Add(copy.transform);
            }
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components)
            {
                copy.Add(c.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Host side: keeps the world position, as Unity does.
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            this.parent = parent;
            parent.children.Add(this);
            position = world;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Host side: the running scene and its frames.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        // One frame: Start for the behaviours not started yet, Update on each active one, then the
        // coroutines. What a frame loads or destroys drops out of it at once.
        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.Next();
            Routine[] waiting = routines.ToArray();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)c);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Running(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Running(b) && b.started)
                {
                    Call(b, "Update");
                }
            }
            foreach (Routine r in waiting)
            {
                r.wait -= Time.deltaTime;
                if (!Running(r.owner))
                {
                    routines.Remove(r);
                }
                else if (r.wait <= 0)
                {
                    routines.Remove(r);
                    Run(r.owner, r.body);
                }
            }
        }

        static bool Running(MonoBehaviour b)
        {
            return objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Any yielded value other than WaitForSeconds, an IEnumerator included, resumes the
        /// routine next frame. Unity runs a yielded IEnumerator to its end first.
        /// </summary>
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                WaitForSeconds w = body.Current as WaitForSeconds;
                routines.Add(new Routine { owner = owner, body = body, wait = w == null ? 0 : w.seconds });
            }
        }

        internal static void Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        // In the plane, as the 2D colliders here have no depth.
        public bool Contains(Vector3 point)
        {
            return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
        }
    }

    // Held in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // There is no browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        // Host side: where the pointer is and whether it is held, set before a frame.
        public static Vector3 mousePosition;
        public static bool held;
        static bool wasHeld, down, up;

        internal static void Next()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
        }

        /// <summary>
        /// The button index is ignored here; Unity reports each mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up;
        }
    }

    // Orthographic, over a fixed screen.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1080, pixelHeight = 1920;

        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        public static Camera main
        {
            get
            {
                GameObject go = Engine.objects.Find(o => o.tag == "MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect,
                c.y + (position.y / pixelHeight - 0.5f) * 2 * orthographicSize, c.z + position.z);
        }
    }

    public class Collider2D : Component
    {
        public Bounds bounds { get { return new Bounds(transform.position, Size()); } }

        internal virtual Vector3 Size()
        {
            return new Vector3();
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal override Vector3 Size()
        {
            return size;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // What AddForce gave since the host last cleared it: there is no physics step to use it.
        public Vector2 totalForce;

        public void AddForce(Vector2 force)
        {
            totalForce = new Vector2(totalForce.x + force.x, totalForce.y + force.y);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // As src/ casts it, with a zero direction: the first collider whose bounds hold the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (c.bounds.Contains(origin))
                {
                    hit.collider = c;
                    break;
                }
            }
            return hit;
        }
    }

    public class Animator : Component
    {
        // Host side: the state last played.
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false here, while Unity's does when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;

        // Host side: the builder that makes the scene of that name.
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// The scene switches inside this call, so code after LoadScene already sees the new scene;
        /// Unity completes the load in the next frame. An unregistered name throws here, where
        /// Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.objects.RemoveAll(o => !o.kept);
            active.name = sceneName;
            builders[sceneName]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }
}
