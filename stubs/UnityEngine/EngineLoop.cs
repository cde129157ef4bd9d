// Stand-in for Unity's player loop; not a Unity API. The host runs frames of 1/60 s through it: Awake
// and Start, FixedUpdate in 0.02 s steps of scaled time each followed by a Rigidbody2D step, Update,
// then coroutines; a scene load asked for in the frame takes effect at its end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal const float FrameSeconds = 1f / 60f;
        internal const float FixedSeconds = 0.02f;

        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static double clock;
        private static double fixedClock;
        private static int frame;
        internal static bool inFrame;

        /// <summary>
        /// The objects of the loaded scenes, for the host to look through.
        /// </summary>
        public static IEnumerable<GameObject> Objects => GameObject.all;

        public static void Frame()
        {
            inFrame = true;
            frame++;
            Input.down = Input.pressed;
            Input.pressed = null;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            clock += FrameSeconds * Time.timeScale;
            while (fixedClock + FixedSeconds <= clock + 1e-6)
            {
                fixedClock += FixedSeconds;
                Time.time = (float)fixedClock;
                Time.deltaTime = FixedSeconds;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    Call(behaviour, "FixedUpdate", null);
                }
                foreach (Rigidbody2D body in Active<Rigidbody2D>())
                {
                    body.Step(FixedSeconds);
                }
            }
            Time.time = (float)clock;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update", null);
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner == null)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame < frame && clock >= coroutine.until - 1e-6)
                {
                    Resume(coroutine);
                }
            }
            inFrame = false;
            SceneManager.LoadPending();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// The key reads as down in the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressed = key;
        }

        /// <summary>
        /// Two objects meet: both get OnTriggerEnter2D when either collider is a trigger, else
        /// OnCollisionEnter2D.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if ((colliderA != null && colliderA.isTrigger) || (colliderB != null && colliderB.isTrigger))
            {
                a.Deliver("OnTriggerEnter2D", colliderB);
                b.Deliver("OnTriggerEnter2D", colliderA);
            }
            else
            {
                a.Deliver("OnCollisionEnter2D", new Collision2D(b));
                b.Deliver("OnCollisionEnter2D", new Collision2D(a));
            }
        }

        /// <summary>
        /// Destroys every object and clears the engine's state, as a fresh start of the player.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.all)
            {
                gameObject.dead = true;
            }
            GameObject.all.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaObject.calls.Clear();
            clock = fixedClock = frame = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.pressed = Input.down = null;
        }

        internal static IEnumerable<T> Active<T>()
        {
            return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Active<MonoBehaviour>().Where(b => b.enabled);
        }

        internal static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(coroutine.owner, "coroutine", e);
                more = false;
            }
            coroutines.Remove(coroutine);
            if (more)
            {
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                coroutine.until = clock + (wait == null ? 0 : wait.seconds);
                coroutine.frame = frame;
                coroutines.Add(coroutine);
            }
        }

        /// <summary>
        /// Calls a script's method of that name with none or one argument; false when it has none.
        /// An exception is written as an error line and the caller goes on, as in Unity.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string name, object value)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Report(behaviour, name, e);
            }
            return true;
        }

        private static void Report(MonoBehaviour behaviour, string where, Exception e)
        {
            Exception cause = (e as TargetInvocationException)?.InnerException ?? e;
            Debug.LogError(cause.GetType().Name + " in " + behaviour.GetType().Name + "." + where + ": " + cause.Message);
        }
    }
}
