// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members
// that src/ and the start call, and does the engine's part plainly: the scene's objects in creation
// order, Awake/OnEnable/Start/OnDisable, Invoke, coroutines, Instantiate and Destroy, one frame of
// FixedUpdate, 2D box physics, Update, LateUpdate, then due invokes and coroutines. Nothing is drawn:
// renderers only hold what they would show, and audio is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine
{
    /// <summary>
    /// The scene and its clock: the start builds objects, calls Load, then runs frames.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Pending> pending = new List<Pending>();
        internal static bool loaded;
        internal static double time;

        /// <summary>
        /// Wakes every active object in creation order, as loading a scene does.
        /// </summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in objects.ToArray())
            {
                go.Notify();
            }
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed, so its scripts get OnDisable.
        /// </summary>
        public static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            pending.Clear();
            Physics2D.contacts.Clear();
            loaded = false;
            time = 0;
        }

        /// <summary>
        /// Takes an object and its children out of the scene, to serve as a prefab for Instantiate.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        public static void Tap(float x, float y)
        {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(x, y, 0);
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
            Frame();
        }

        public static void Drag(float dx, float dy)
        {
            Vector2 at = Input.mousePosition;
            Input.mousePosition = at + new Vector2(dx, dy);
            Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = Input.mousePosition, deltaPosition = new Vector2(dx, dy) } };
            Frame();
        }

        /// <summary>
        /// Every component that is awake and on an active object, in scene order.
        /// </summary>
        public static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<T>().Where(c => c.live);
        }

        static void Frame()
        {
            time += Step;
            foreach (Component c in Live<Component>().Where(c => !c.started))
            {
                c.started = true;
                c.Send("Start");
            }
            foreach (Component c in Live<Component>())
            {
                // FixedUpdate runs exactly once per frame here; Unity may run it zero or several
                // times per frame to keep a fixed rate.
                c.Send("FixedUpdate");
            }
            Physics2D.Simulate();
            foreach (Component c in Live<Component>())
            {
                c.Send("Update");
            }
            foreach (Component c in Live<Component>())
            {
                c.Send("LateUpdate");
            }
            // Coroutines resume after LateUpdate here; Unity resumes yield null and WaitForSeconds
            // after Update, before LateUpdate.
            Pending due;
            while ((due = pending.Where(p => p.due <= time + 1e-6).OrderBy(p => p.due).FirstOrDefault()) != null)
            {
                pending.Remove(due);
                due.Run();
            }
            Input.mouseDown = false;
            Input.touches = new Touch[0];
        }
    }

    /// <summary>
    /// An Invoke by method name, or a coroutine waiting to go on.
    /// </summary>
    internal class Pending
    {
        public MonoBehaviour owner;
        public string method;
        public IEnumerator routine;
        public double due;

        public void Run()
        {
            if (routine == null)
            {
                owner.Send(method);
            }
            else if (owner.live)
            {
                owner.Resume(routine);
            }
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Live<T>().FirstOrDefault();
        }

        public static T Instantiate<T>(T original) where T : Component
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        /// <summary>
        /// The rotation argument is ignored here, since Quaternion holds nothing; Unity applies it
        /// to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject copy = original.gameObject.Copy(null);
            copy.transform.localPosition = position;
            copy.Notify();
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }

        /// <summary>
        /// Destroy removes the object and its children at once here, with OnDisable. Unity delays
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.Remove();
            obj.transform.SetParent(null);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Only RectTransform is taken from the listed types here; Unity also adds every other
            // listed component.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Notify();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (Engine.loaded && activeInHierarchy)
            {
                component.SetLive(true);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
        }

        /// <summary>
        /// Brings this object's and its children's scripts in line with activeInHierarchy: Awake at
        /// the first activation, then OnEnable; OnDisable when they go inactive.
        /// </summary>
        internal void Notify()
        {
            if (!Engine.loaded || !Engine.objects.Contains(this))
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                c.SetLive(activeInHierarchy);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Notify();
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component clone = c.Clone();
                copy.Attach(clone);
                if (clone is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parentTransform = parent;
                    parent?.children.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            foreach (Component c in components)
            {
                c.SetLive(false);
                c.destroyed = true;
            }
            Engine.pending.RemoveAll(p => components.Contains(p.owner));
            Engine.objects.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, live, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            // The copy is shallow here, so a copied script still points at the original's objects.
            // Unity's Instantiate redirects references inside the copied hierarchy to the copies.
            Component clone = (Component)MemberwiseClone();
            clone.awoken = clone.live = clone.started = clone.destroyed = false;
            return clone;
        }

        internal void SetLive(bool value)
        {
            if (live == value)
            {
                return;
            }
            live = value;
            if (value)
            {
                if (!awoken)
                {
                    awoken = true;
                    Send("Awake");
                }
                if (live)
                {
                    Send("OnEnable");
                }
            }
            else
            {
                Engine.pending.RemoveAll(p => p.owner == this && p.routine != null);
                Send("OnDisable");
            }
        }

        /// <summary>
        /// Calls a script's message method by name, as the engine does; an exception is printed and
        /// the game goes on.
        /// </summary>
        internal void Send(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || destroyed)
            {
                return;
            }
            try
            {
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + " in " + GetType().Name + "." + method + ": " + e.Message);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain flag here: setting it false does not stop Update or call OnDisable,
        /// unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.pending.Add(new Pending { owner = this, method = methodName, due = Engine.time + time });
        }

        public void CancelInvoke()
        {
            Engine.pending.RemoveAll(p => p.owner == this && p.routine == null);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine);
        }

        internal void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Here a yielded IEnumerator, or any value other than WaitForSeconds, waits one
                // frame. Unity runs a yielded IEnumerator as a nested coroutine.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Engine.pending.Add(new Pending { owner = this, routine = routine, due = Engine.time + (wait == null ? Engine.Step : wait.seconds) });
            }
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

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Vector3 position
        {
            // There is no rotation or scale here: world position is the parent's position plus the
            // local offset, whereas Unity also applies the parent's rotation and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.Notify();
        }

        public void Translate(float x, float y, float z)
        {
            localPosition = localPosition + new Vector3(x, y, z);
        }

        public int GetSiblingIndex()
        {
            // A root object gives 0 here; Unity gives its index among the scene's root objects.
            return parent == null ? 0 : parent.children.IndexOf(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchoredPosition;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Any live camera is returned here, whatever its tag; Unity's Camera.main looks for
            // the MainCamera tag.
            get { return FindObjectOfType<Camera>(); }
        }

        /// <summary>
        /// Screen units are world units here.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(string name, float width = 1, float height = 1)
        {
            this.name = name;
            bounds.size = new Vector3(width, height, 0);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// The speaker's stand-in: it prints what it plays and stops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("[music] " + clip?.name);
        }

        public void Stop()
        {
            Console.WriteLine("[music stops]");
        }

        public void PlayOneShot(AudioClip sound)
        {
            Console.WriteLine("[sound] " + sound?.name);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    /// <summary>
    /// A box of the given size centred on the object's position.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal Vector2 min
        {
            get { return (Vector2)transform.position - size * 0.5f; }
        }

        internal Vector2 max
        {
            get { return (Vector2)transform.position + size * 0.5f; }
        }

        internal bool Touches(Collider2D other)
        {
            const float e = 1e-3f;
            return min.x <= other.max.x + e && other.min.x <= max.x + e && min.y <= other.max.y + e && other.min.y <= max.y + e;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Moves each body by its velocity under gravity, stops a falling body on a solid box that
        /// has no Rigidbody2D, then tells both objects of each pair of boxes that start to touch.
        /// </summary>
        internal static void Simulate()
        {
            Collider2D[] boxes = Engine.Live<Collider2D>().ToArray();
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * Engine.Step;
                Collider2D own = body.GetComponent<Collider2D>();
                float bottom = own == null ? 0 : own.min.y;
                body.transform.position = body.transform.position + (Vector3)(body.velocity * Engine.Step);
                if (own == null || own.isTrigger || body.velocity.y > 0)
                {
                    continue;
                }
                foreach (Collider2D ground in boxes)
                {
                    // Only falling bodies are stopped, and only on top of a box. Nothing here
                    // blocks sideways movement or keeps bodies apart from each other, unlike
                    // Unity's solver.
                    if (!ground.isTrigger && ground.GetComponent<Rigidbody2D>() == null && own.Touches(ground) && bottom >= ground.max.y - 1e-3f)
                    {
                        body.transform.position = body.transform.position + new Vector3(0, ground.max.y - own.min.y, 0);
                        body.velocity.y = 0;
                    }
                }
            }
            contacts.RemoveWhere(pair => !pair.Item1.live || !pair.Item2.live);
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null))
                    {
                        continue;
                    }
                    if (!a.live || !b.live || !a.Touches(b))
                    {
                        // A pair that separates is just dropped. No OnTriggerExit2D,
                        // OnCollisionExit2D or Stay messages are sent here, unlike Unity.
                        contacts.Remove((a, b));
                    }
                    else if (contacts.Add((a, b)))
                    {
                        bool trigger = a.isTrigger || b.isTrigger;
                        Tell(a, b, trigger);
                        Tell(b, a, trigger);
                    }
                }
            }
        }

        static void Tell(Collider2D self, Collider2D other, bool trigger)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c.live && other.live)
                {
                    c.Send(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { gameObject = other.gameObject });
                }
            }
        }

        /// <summary>
        /// The nearest box along the ray; a box the ray starts in is at distance 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D box in Engine.Live<Collider2D>())
            {
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                    float lo = axis == 0 ? box.min.x : box.min.y, hi = axis == 0 ? box.max.x : box.max.y;
                    if (d == 0)
                    {
                        far = o < lo || o > hi ? -1 : far;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.collider = box;
                }
            }
            return hit;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>
    /// One frame's tap (mouse button down and a Began touch) or drag (a Moved touch).
    /// </summary>
    public static class Input
    {
        internal static bool mouseDown;
        internal static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can read true here; Unity also reports the right and middle buttons.
            return button == 0 && mouseDown;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            // This is always the fixed 0.02 s step here, unlike Unity's measured frame time.
            get { return Engine.Step; }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Art is not shipped: every path gives a blank placeholder sprite named by that path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // Any type other than Sprite gives null here.
            return new Sprite(path) as T;
        }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Program");
        public static int targetFrameRate;

        public static bool isEditor
        {
            get { return false; }
        }

        public static string persistentDataPath
        {
            // The path can be set here; Unity's persistentDataPath is read-only.
            get { return Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max itself is never returned here; Unity's float Range
            // can return max.
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            // This gives hex such as #FFFFFFFF, unlike Unity's RGBA(1.000, 1.000, 1.000, 1.000)
            // form. The show command compares against this form.
            return "#" + string.Concat(new[] { r, g, b, a }.Select(c => ((int)Math.Round(Math.Clamp(c, 0f, 1f) * 255)).ToString("X2")));
        }
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Parses #RRGGBB or #RRGGBBAA.
        /// </summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color();
            string hex = htmlString.TrimStart('#');
            // Colour names and the short #RGB and #RGBA forms are refused here; Unity's
            // TryParseHtmlString accepts them.
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out uint value))
            {
                return false;
            }
            if (hex.Length == 6)
            {
                value = value << 8 | 0xFF;
            }
            color = new Color((value >> 24) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
            return true;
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

        public static Vector2 up
        {
            get { return new Vector2(0, 1); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static Vector2 operator -(Vector2 a)
        {
            return new Vector2(-a.x, -a.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")";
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
    }
}
