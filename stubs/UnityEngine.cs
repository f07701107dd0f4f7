// A plain stand-in for the Unity engine (UnityEngine): only what the game's scripts call, plus
// Engine, the host-facing part that runs a scene's scripts, their frames and coroutines.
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

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        // Removes the object from its scene.
        public static void Destroy(Object obj)
        {
            // Removes the object at once and takes only a GameObject, since a Component fails the
            // cast. Unity instead destroys at the end of the frame and also accepts components.
            Engine.objects.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object has its transform; UI objects have a RectTransform.
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            // Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
            // object's scripts.
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake inside AddComponent on an active object, but a script added here
            // waits for the next Engine.Frame to get Awake and Start.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Finds inactive objects too, unlike Unity's GameObject.Find, which returns only
            // active ones.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, unlike Unity, which returns a Coroutine handle.
            Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
        }

        public void StopAllCoroutines()
        {
            foreach (Engine.Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this))
                coroutine.done = true;
            Engine.coroutines.RemoveAll(c => c.owner == this);
        }
    }

    /// <summary>
    /// The engine's own part, for the host: Awake then Start on new scripts of active objects, then
    /// a frame of Time.deltaTime with Update on each script and each due coroutine resumed. A scene
    /// asked for by SceneManager.LoadScene is loaded at the start of the next frame.
    /// </summary>
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double until;
            public bool done;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int sceneToLoad = -1;
        internal static bool tapped;
        static double now;

        // Called with the scene's name once the previous scene's objects have ended; the host builds
        // the new scene's objects and wires their fields here.
        public static Action<string> onSceneLoad;

        public static void Frame()
        {
            if (sceneToLoad >= 0)
            {
                objects.RemoveAll(o => !o.keep);
                coroutines.RemoveAll(c => !c.owner.gameObject.keep);
                SceneManagement.SceneManager.active = sceneToLoad;
                sceneToLoad = -1;
                onSceneLoad?.Invoke(SceneManagement.SceneManager.scenes[SceneManagement.SceneManager.active]);
            }
            now += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts())
                Call(script, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
                if (!coroutine.done && now + 1e-6 >= coroutine.until)
                    Step(coroutine);
            tapped = false;
        }

        // A tap: Input.GetButtonDown("Fire1") is true during the next frame.
        public static void Tap()
        {
            tapped = true;
        }

        public static void Quit()
        {
            foreach (MonoBehaviour script in Scripts())
                Call(script, "OnApplicationQuit");
        }

        // Ends every object and coroutine, for a new run.
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            SceneManagement.SceneManager.active = 0;
            sceneToLoad = -1;
            tapped = false;
            now = 0;
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.until = now + (wait != null ? wait.seconds : 0);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(MonoBehaviour script, string method)
        {
            // Unity calls these methods by name, private ones too.
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
                info.Invoke(script, null);
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Vector3 localPosition;
        public Vector3 position;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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

    public class Texture : Object
    {
        public int width, height;
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public enum FontStyle
    {
        Normal, Bold
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable here, while in Unity they are read-only and report the real display.
        /// </summary>
        public static int width = 1024, height = 768;
    }

    public static class Resources
    {
        // The stand-in decodes no art: the object only carries the path as its name.
        public static T Load<T>(string path) where T : Object, new()
        {
            // Never returns null, unlike Unity, which gives null for a path with no asset.
            return new T { name = path };
        }
    }

    public enum SystemLanguage
    {
        Chinese, ChineseSimplified, ChineseTraditional, Dutch, English, French, German, Italian,
        Japanese, Korean, Portuguese, Russian, Spanish, Ukrainian, Unknown
    }

    public enum RuntimePlatform
    {
        LinuxPlayer, Android, OSXPlayer
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string identifier = "com.Company.ProductName";
    }

    public static class Debug
    {
        public static bool isDebugBuild = true;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Handheld
    {
        // The device's spinner: there is no device to show it on.
        public static void StartActivityIndicator()
        {
        }
    }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && Engine.tapped;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step that tests can set, unlike Unity, where deltaTime is read-only and measured
        /// from the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
