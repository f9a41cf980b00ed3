// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't be had here: only
// the members that the game's scripts call, plus PlayerLoop, through which a host builds levels
// and runs frames. It draws nothing; a sound only prints a line.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// An active copy of a prefab, with copies of its components, at position in the scene.
        /// Its behaviours get Awake now, Start and Update from the next frame.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var prefab = (GameObject)original;
            var copy = new GameObject(prefab.name + "(Clone)");
            copy.transform.position = position;
            foreach (var component in prefab.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var behaviour in copy.GetComponents<MonoBehaviour>())
            {
                behaviour.Wake();
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            PlayerLoop.Objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first object active in the hierarchy with this name, else null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.Objects.Find(o => o.name == name && o.activeInHierarchy);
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

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        bool awoken, started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void RunFrame()
        {
            Wake();
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
        }

        // Unity finds these methods by name, since the scripts keep them private.
        void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    /// <summary>
    /// The engine's main loop, driven by the host: the scene's objects in the order made, the
    /// level loads that wait for the end of the frame, and the host's builder of a level.
    /// </summary>
    public static class PlayerLoop
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static Action<int> BuildLevel;
        internal static int? levelToLoad;

        /// <summary>
        /// Drops the scene's objects and has the host build the level. Statics live on.
        /// </summary>
        public static void Load(int level)
        {
            levelToLoad = null;
            Application.loadedLevel = level;
            Objects.Clear();
            BuildLevel(level);
        }

        /// <summary>
        /// One frame: every behaviour of each object active in the hierarchy gets Awake and Start
        /// once, then Update. Objects made during the frame join the next one.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var gameObject in Objects.ToArray())
            {
                foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
                {
                    if (gameObject.activeInHierarchy)
                    {
                        behaviour.RunFrame();
                    }
                }
            }
            if (levelToLoad != null)
            {
                Load(levelToLoad.Value);
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// As in Unity, the level loads when the current frame ends.
        /// </summary>
        public static void LoadLevel(int index)
        {
            PlayerLoop.levelToLoad = index;
        }
    }

    public enum TouchPhase { Began, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// The touches of the current frame, in screen pixels, set by the host.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Camera
    {
        public static Camera main = new Camera();
        public float orthographicSize = 5;

        /// <summary>
        /// An orthographic camera at the origin: the screen's centre is 0,0 and half its height
        /// is orthographicSize units.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            return new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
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

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    /// <summary>
    /// A box of size around its object's position.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (var gameObject in PlayerLoop.Objects)
            {
                var box = gameObject.GetComponent<Collider2D>();
                var centre = gameObject.transform.position;
                if (box != null && gameObject.activeInHierarchy && Math.Abs(point.x - centre.x) <= box.size.x / 2 && Math.Abs(point.y - centre.y) <= box.size.y / 2)
                {
                    return box;
                }
            }
            return null;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound " + gameObject.name);
        }
    }

    /// <summary>
    /// A blank placeholder: only its name tells sprites apart.
    /// </summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// As in Unity with ints: max is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float value => (float)generator.NextDouble();
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static Dictionary<string, string> saved = new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            saved.TryGetValue(key, out var value);
            int.TryParse(value, out var number);
            return number;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
