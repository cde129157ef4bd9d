// Stand-in for Unity: objects, components and behaviours, plain, with only what the game's scripts
// and the host use. A destroyed object compares equal to null, as in Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal virtual bool destroyed => false;

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        /// <summary>
        /// Right away, where Unity waits for the frame's end; the object's children go with it.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            foreach (GameObject destroyed in GameObject.all.Where(o => o.Within(gameObject)).ToArray())
            {
                destroyed.dead = true;
                GameObject.all.Remove(destroyed);
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        // Every object of the loaded scenes, in creation order.
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool dead;
        private bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal override bool destroyed => dead;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool keptOnLoad => kept || (transform.parent != null && transform.parent.gameObject.keptOnLoad);

        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable runs on the behaviours here.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Unlike Unity, which calls a MonoBehaviour's Awake inside AddComponent, this only creates
        /// the component and attaches it.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Deliver(methodName, value))
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Calls the method of that name, public or private, on each behaviour of an active object.
        internal bool Deliver(string methodName, object value)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                {
                    received |= EngineLoop.Call(behaviour, methodName, value);
                }
            }
            return received;
        }

        /// <summary>
        /// By name, or by path "a/b/c" through the parents; only active objects are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            return all.FirstOrDefault(o => o.activeInHierarchy && o.HasPath(parts, parts.Length - 1));
        }

        private bool HasPath(string[] parts, int last)
        {
            if (this.name != parts[last])
            {
                return false;
            }
            return last == 0 || (transform.parent != null && transform.parent.gameObject.HasPath(parts, last - 1));
        }

        internal bool Within(GameObject ancestor)
        {
            return this == ancestor || (transform.parent != null && transform.parent.gameObject.Within(ancestor));
        }

        public static GameObject FindWithTag(string tag)
        {
            return all.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        internal override bool destroyed => gameObject.dead;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain property: unlike Unity, whose parent setter keeps the world position, setting it
        /// here keeps localPosition, so the world position moves.
        /// </summary>
        public Transform parent { get; set; }

        public Vector3 localPosition { get; set; }

        /// <summary>
        /// Adds up local positions only: unlike Unity, parent rotation and scale are ignored.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            EngineLoop.Resume(coroutine);
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
    }
}
