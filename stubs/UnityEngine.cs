// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI). The engine is not rebuilt: these are
// only the members that the game's scripts and the example host call, so that the scripts run in a
// plain .NET process. Host does the player loop's part: Host.Frame runs one frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        internal virtual bool Alive { get { return !destroyed; } }

        public static implicit operator bool(Object o)
        {
            return o != null && o.Alive;
        }

        // Calls OnDestroy on the awoken behaviours that the object took with it.
        public static void Destroy(Object o)
        {
            List<MonoBehaviour> awoken = Host.Awoken();
            // Marks the object destroyed at once, so it tests false right away; Unity delays
            // destruction to the end of the current frame.
            o.destroyed = true;
            awoken.Where(b => !b.Alive).ToList().ForEach(b => b.Call("OnDestroy"));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            // Copies only the source's own components and runs no Awake until the next Host.Frame;
            // Unity's Instantiate also clones child objects and calls Awake on an active clone
            // before returning.
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.components.Clear();
            foreach (Component component in source.components)
            {
                clone.components.Add(component.CloneFor(clone));
            }
            clone.SetActive(source.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal override bool Alive
        {
            get { return base.Alive && (transform.parent == null || transform.parent.gameObject.Alive); }
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public void SetActive(bool value)
        {
            // Only sets the flag: no OnEnable or OnDisable runs, and coroutines pause and later
            // resume, whereas Unity stops them when an object is deactivated.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // Searches inactive children too; Unity's default skips inactive objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        // A Transform subclass takes the place of the object's Transform, as RectTransform does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return Host.Scene().FirstOrDefault(g => g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        internal override bool Alive { get { return base.Alive && gameObject.Alive; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Adds only the parent's position, ignoring the parent's rotation and scale, which
            // Unity's world position applies.
            get { return Origin() + localPosition; }
            set { localPosition = value - Origin(); }
        }

        Vector3 Origin()
        {
            return parent == null ? new Vector3() : parent.position;
        }

        // Keeps the world position, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = world;
        }

        internal override Component CloneFor(GameObject owner)
        {
            Transform copy = (Transform)base.CloneFor(owner);
            copy.parent = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

        // Runs the routine to its first yield; Host.Frame resumes it once its wait has passed.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines[routine] = wait == null ? 0f : wait.seconds;
            }
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName));
        }

        internal object Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, null);
        }

        internal void RunCoroutines()
        {
            foreach (IEnumerator routine in routines.Keys.ToList())
            {
                routines[routine] -= Time.deltaTime;
                if (routines[routine] <= 0f)
                {
                    routines.Remove(routine);
                    StartCoroutine(routine);
                }
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = false;
            copy.routines = new Dictionary<IEnumerator, float>();
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            // Takes any Camera, in scene order; Unity's Camera.main is the first enabled camera
            // tagged MainCamera.
            get { return Host.Scene().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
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

        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        // Approximate, as in Unity: true when the two lie less than 1e-5 apart.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Time
    {
        public static float timeScale = 1f;

        // The frame's length times timeScale.
        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // max is left out.
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never returns max; Unity's float Range can return it.
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed here; Unity reports the actual screen size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        // Browser stand-in: prints the URL that it was asked to open.
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("Browser opens " + url);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float end = -1f;

        // True until the clip's length has played, in unscaled time.
        public bool isPlaying { get { return Time.realtimeSinceStartup < end; } }

        public void Play()
        {
            end = Time.realtimeSinceStartup + (clip ? clip.length : 0f);
        }

        public void Stop()
        {
            end = -1f;
        }
    }

    // A blank placeholder sound: only its length.
    public class AudioClip : Object
    {
        public float length;
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    // Device stand-in: there is no camera here. Play starts it, and it says that it is playing.
    public class WebCamTexture : Texture
    {
        public readonly int width, height;

        public WebCamTexture(int requestedWidth, int requestedHeight)
        {
            // Reports the requested size; Unity's WebCamTexture reports the device's actual size,
            // which may differ.
            width = requestedWidth;
            height = requestedHeight;
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // Not Unity's API: the host's side, what the engine's player loop does.
    public static class Host
    {
        // The live, active scene objects.
        public static List<GameObject> Scene()
        {
            return GameObject.scene.Where(g => g.Alive && g.activeInHierarchy).ToList();
        }

        // Makes the object a prefab asset: it leaves the scene, so it neither runs nor is found.
        public static void Prefab(GameObject asset)
        {
            GameObject.scene.Remove(asset);
        }

        internal static List<MonoBehaviour> Awoken()
        {
            return GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.Alive).ToList();
        }

        // Leaves the scene (OnDestroy), empties it and restarts the clocks, for a new scene.
        public static void Clear()
        {
            Awoken().ForEach(b => b.Call("OnDestroy"));
            GameObject.scene.Clear();
            DG.Tweening.Tween.running.Clear();
            Time.timeScale = 1f;
            Time.realtimeSinceStartup = 0f;
        }

        // Runs one frame: Awake then Start once for each new behaviour, then Update, then the
        // coroutines, then the tweens.
        public static void Frame(float seconds)
        {
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Each(b => { if (!b.awoken) { b.awoken = true; b.Call("Awake"); } });
            Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
            Each(b => { if (b.started) { b.Call("Update"); } });
            Each(b => b.RunCoroutines());
            DG.Tweening.Tween.StepAll(Time.deltaTime);
        }

        static void Each(System.Action<MonoBehaviour> step)
        {
            foreach (MonoBehaviour behaviour in Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.Alive && behaviour.gameObject.activeInHierarchy)
                {
                    step(behaviour);
                }
            }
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
        public Color color = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
    }

    public class RawImage : Component
    {
        public Texture texture;
    }
}
