// A stand-in for the Unity engine: only the members the project calls, behaving as the engine
// does where the project relies on it. There is no renderer, sound device or scene file here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static object Live(Object obj) => obj is null || obj.destroyed ? null : obj;
        public static bool operator ==(Object a, Object b) => Live(a) == Live(b);
        public static bool operator !=(Object a, Object b) => Live(a) != Live(b);

        // A copy of the prefab with its components and their field values, then woken.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (Component component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.components.ForEach(c => GameObject.Call(c, "Awake"));
            return copy;
        }

        /// <summary>
        /// Takes effect at once, removing the object from later Find calls and marking its
        /// components, whereas Unity delays destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                GameObject.all.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            if (obj is not null) obj.destroyed = true;
        }

        /// <summary>
        /// Empty here, while in Unity the object survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        internal static void Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

        /// <summary>
        /// Only OnDisable is called, and only on this object's own components, while Unity also
        /// calls OnEnable on reactivation and reaches child objects.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf && !value) components.ForEach(c => Call(c, "OnDisable"));
            activeSelf = value;
        }

        /// <summary>
        /// Searches inactive objects too, whereas Unity's GameObject.Find returns only active ones.
        /// </summary>
        public static GameObject Find(string name) => all.Find(g => g.name == name);
        public static GameObject FindWithTag(string tag) => all.Find(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // What the host does around the project's code: run a frame, or clear all for a fresh start.
    public static class Host
    {
        public static void RunFrame()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components.FindAll(c => c is MonoBehaviour { started: false }))
                {
                    ((MonoBehaviour)c).started = true;
                    GameObject.Call(c, "Start");
                }
        }

        public static void Clear() => Array.ForEach(GameObject.all.ToArray(), Object.Destroy);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>
    /// Equality here is exact per component, unlike Unity's Vector3 ==, which counts vectors within
    /// about 1e-5 of each other as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz), k = maxDistanceDelta / distance;
            return distance <= maxDistanceDelta ? target : new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : MonoBehaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute(string header) : Attribute { }
}
