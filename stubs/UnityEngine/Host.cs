/*
 * Stand-in for Unity's scene loop and SceneManager (UnityEngine.SceneManagement). Host is the
 * host's side and a stand-in only: a builder is registered for each scene name, and frames are
 * run for a span of real time, sending the messages and invokes that Unity would.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static double clock;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Every object of the scene, on or off, in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        internal static void Load(string scene)
        {
            List<GameObject> old = objects;
            objects = new List<GameObject>();
            invokes = new List<Invoke>();
            foreach (Component component in old.SelectMany(o => o.components))
            {
                Send(component, "OnDestroy");
            }
            scenes[scene]();
        }

        /// <summary>
        /// Calls a message method of any access that the component's class has.
        /// </summary>
        internal static void Send(Component target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(target, null);
        }

        /// <summary>
        /// One frame: Start for each active behaviour not yet started, until none is left; Update;
        /// then game time moves by seconds times Time.timeScale and the invokes that come due fire
        /// in time order.
        /// </summary>
        public static void Frame(float seconds)
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting.Where(b => !b.started && b.gameObject.active))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
            {
                if (behaviour.gameObject.active)
                {
                    Send(behaviour, "Update");
                }
            }
            double end = clock + seconds * Time.timeScale;
            while (Time.timeScale > 0)
            {
                // A little slack, so that frames of 0.02 s, which a float holds a little short,
                // still bring due what is due at the end of the time they add up to.
                Invoke next = invokes.Where(i => i.due <= end + 1e-6).OrderBy(i => i.due).FirstOrDefault();
                if (next == null)
                {
                    clock = Math.Max(clock, end);
                    break;
                }
                clock = next.due;
                next.due += next.rate;
                Send(next.target, next.method);
            }
        }

        /// <summary>
        /// Runs frames of the given length until that much real time has passed.
        /// </summary>
        public static void Run(float seconds, float frame)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
            {
                Frame(frame);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every object of the scene, then builds the one registered under that name.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }
    }
}
