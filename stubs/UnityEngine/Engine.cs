/*
 * Stand-in for the Unity engine (UnityEngine), which is the host that loads the game's scripts
 * and is not rebuilt here: only the members that the scripts, the example and the tests call,
 * behaving as Unity does. Host.cs beside it runs the scene's messages, invokes and time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// A copy named NAME(Clone) in the scene, each component copied member by member.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.active = original.active;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                copy.Attach(component.Copy());
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every object gets a RectTransform as its first component, which transform returns;
            // in Unity, new GameObject gets a plain Transform.
            Attach(new RectTransform());
            Host.objects.Add(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            bool wasActive = active;
            active = value;
            // Turning an object off sends nothing in this stub, unlike Unity, which calls
            // OnDisable on its enabled behaviours.
            if (value && !wasActive)
            {
                foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList())
                {
                    Host.Send(behaviour, "OnEnable");
                }
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return Attach((Component)Activator.CreateInstance(type));
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (active && component is Behaviour)
            {
                Host.Send(component, "OnEnable");
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.active && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invoke { target = this, method = methodName, due = Host.clock + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// The rotation of localEulerAngles, turned about Z, then X, then Y.
        /// </summary>
        public Quaternion localRotation
        {
            get
            {
                double x = localEulerAngles.x * Math.PI / 360, y = localEulerAngles.y * Math.PI / 360, z = localEulerAngles.z * Math.PI / 360;
                double cx = Math.Cos(x), sx = Math.Sin(x), cy = Math.Cos(y), sy = Math.Sin(y), cz = Math.Cos(z), sz = Math.Sin(z);
                return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                    (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Adds each angle to its Euler angle on its own; Unity's Rotate turns about the
            // object's own axes, which agrees with this only while the rotation and the turn are
            // about one and the same axis.
            localEulerAngles = new Vector3((localEulerAngles.x + xAngle) % 360, (localEulerAngles.y + yAngle) % 360, (localEulerAngles.z + zAngle) % 360);
        }
    }

    public class RectTransform : Transform
    {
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
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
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
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Light : Behaviour
    {
        public float range;
        public float intensity;
    }

    /// <summary>
    /// Plays no animation: the stand-in keeps the last trigger it was given.
    /// </summary>
    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    /// <summary>
    /// Plays no sound: the stand-in keeps its settings.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public float volume = 1;
        public bool playOnAwake = true;
    }

    public class Collision
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Ignores the type it is given, and AddComponent adds nothing required, unlike Unity,
        /// which adds the required component when the script is added.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt beside the program: written by Save, read back at first use.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                        {
                            prefs[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                        }
                    }
                }
                return prefs;
            }
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get { return (float)Host.clock; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float value { get { return (float)random.NextDouble(); } }

        public static void InitState(int seed)
        {
            // Seeds a System.Random, so a seed gives other numbers here than Unity's generator
            // gives for it.
            random = new System.Random(seed);
        }
    }
}
