// Stand-in for the Unity engine: objects, components and scripts, and the Host that plays the
// engine's part for the program that starts them: it loads levels, runs frames and coroutines and
// sends the scripts their messages by name, whatever their access, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool self = true;

        /// <summary>
        /// Unity's constructors take a name and component types, not a parent; here the object is
        /// put under parent at once.
        /// </summary>
        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent;
            parent?.children.Add(transform);
            Host.Objects.Add(this);
        }

        public bool activeSelf => self;

        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Scripts that become active get Awake (the first time) and OnEnable; those that
        /// stop being active lose their coroutines.</summary>
        public void SetActive(bool value)
        {
            if (value == self) return;
            self = value;
            // Unity also sends OnDisable to scripts that stop being active; this stub sends
            // nothing, it only drops their coroutines.
            if (!value)
                Host.Coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            else if (activeInHierarchy)
                foreach (var b in Host.Behaviours.ToArray())
                    if (b.gameObject.activeInHierarchy && b.transform.Within(transform)) b.Enable();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Unity runs Awake and OnEnable inside AddComponent on an active object; this stub
            // runs them only later, on a level load or SetActive, so fields wired after
            // AddComponent are already set by then.
            if (component is MonoBehaviour b) Host.Behaviours.Add(b);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on each script of this object while it is active; one that
        /// returns IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            var args = value == null ? new object[0] : new[] { value };
            bool received = false;
            if (activeInHierarchy)
                foreach (var b in components.OfType<MonoBehaviour>().ToArray()) received |= b.Send(methodName, args);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public ParticleSystem particleSystem => gameObject.GetComponent<ParticleSystem>();
    }

    public class Transform : Component
    {
        public Transform parent { get; internal set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Unity's world position also applies parent rotation and scale; here local positions are
        /// only summed.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        internal bool Within(Transform ancestor) => this == ancestor || (parent != null && parent.Within(ancestor));
    }

    public class MonoBehaviour : Component
    {
        bool awake, started;

        internal void Enable()
        {
            if (!awake) { awake = true; Send("Awake"); }
            Send("OnEnable");
        }

        internal void Begin()
        {
            if (!started) { started = true; Send("Start"); }
        }

        internal bool Send(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null) return false;
            if (method.Invoke(this, args) is IEnumerator body) Host.StartCoroutine(this, body);
            return true;
        }
    }

    /// <summary>The engine's side for the program that starts the game: levels, frames, host events.</summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> Coroutines = new List<Routine>();
        static Action<int> build;
        static double now;
        internal static int pendingLevel;
        public static int Level { get; private set; }
        public static bool Quitting { get; internal set; }

        /// <summary>Starts the engine anew on level 0, with levels making each level's objects.</summary>
        public static void Start(Action<int> levels)
        {
            build = levels;
            now = 0;
            pendingLevel = -1;
            Quitting = false;
            Time.timeScale = 1;
            Load(0);
        }

        static void Load(int level)
        {
            Objects.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            Level = level;
            build(level);
            foreach (var b in Active()) if (b.gameObject.activeInHierarchy) b.Enable();
            foreach (var b in Active()) b.Begin();
        }

        static MonoBehaviour[] Active() => Behaviours.Where(b => b.gameObject.activeInHierarchy).ToArray();

        /// <summary>One frame with the given input; a level asked for loads at its end, and after
        /// Application.Quit no frame runs.</summary>
        public static void Frame(bool mouseDown = false, bool mouseUp = false, KeyCode? keyDown = null, KeyCode? keyUp = null)
        {
            if (Quitting) return;
            Input.Set(mouseDown, mouseUp, keyDown, keyUp);
            now += FrameTime * Time.timeScale;
            foreach (var b in Active())
                if (b.gameObject.activeInHierarchy) { b.Begin(); b.Send("Update"); }
            foreach (var r in Coroutines.ToArray())
                if (now + 1e-6 >= r.resumeAt && Coroutines.Contains(r)) r.Step();
            Input.Set(false, false, null, null);
            int level = pendingLevel;
            pendingLevel = -1;
            if (level >= 0) Load(level);
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Active()) b.Send("OnApplicationPause", paused);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            Coroutines.Add(routine);
            routine.Step();
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;

            public void Step()
            {
                if (!body.MoveNext()) Coroutines.Remove(this);
                else resumeAt = now + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
        }
    }
}
