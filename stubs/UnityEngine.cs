// Stand-in for the Unity engine: only the members the scripts and the example use, with a plain
// scene of GameObjects that the host plays frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stub removes only a root GameObject from the scene list, at once. Unity defers
        /// destruction to the end of the frame and also destroys components and children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.roots.Remove(obj as GameObject);
        }

        /// <summary>
        /// This stub adds and returns the original itself and sends only OnEnable. Unity returns a
        /// new copy and calls Awake before OnEnable.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
            {
                GameObject.roots.Add(gameObject);
                if (gameObject.activeSelf)
                    gameObject.SendOnEnable();
            }
            return original;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private readonly List<GameObject> children = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            parent?.children.Add(this);
        }

        public void SetActive(bool value)
        {
            var enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
                SendOnEnable();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The active objects of the scene, each before its children.
        /// </summary>
        public static List<GameObject> Scene() => roots.SelectMany(root => root.Active()).ToList();

        /// <summary>
        /// Calls Start once on each new behaviour, then Update on all of them.
        /// </summary>
        public static void RunFrame()
        {
            var behaviours = Scene().SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update");
        }

        internal void SendOnEnable()
        {
            foreach (var gameObject in Active())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
                    Call(behaviour, "OnEnable");
        }

        private IEnumerable<GameObject> Active() =>
            activeSelf ? children.SelectMany(child => child.Active()).Prepend(this) : Enumerable.Empty<GameObject>();

        private static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, null);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public static class Resources
    {
        /// <summary>
        /// Filled by the host: builds a new object for each asset path.
        /// </summary>
        public static readonly Dictionary<string, Func<GameObject>> Builders = new Dictionary<string, Func<GameObject>>();

        public static T Load<T>(string path) where T : Object => (T)(Object)Builders[path]();
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "PersistentData");
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        private float currentValue;
        private float currentMaxValue = 1;

        public float value
        {
            get => currentValue;
            set => currentValue = Math.Clamp(value, 0, currentMaxValue);
        }

        public float maxValue
        {
            get => currentMaxValue;
            set
            {
                currentMaxValue = value;
                this.value = currentValue;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // This stub replaces the scene immediately. Unity's LoadScene completes on the next
            // frame.
            GameObject.roots.Clear();
            Object.Instantiate(Resources.Builders[sceneName]());
        }
    }
}
