// A stand-in for the Unity engine, not the engine: what src/ calls, and Engine, the scene and game
// clock that a host builds and moves on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float time;
        internal static readonly List<GameObject> scene = new();
        internal static readonly List<(float at, Action call)> due = new();

        public static void Reset() { time = 0; scene.Clear(); due.Clear(); }

        // Moves the game clock on and calls, in order, every Invoke that falls due by then.
        public static void Advance(float seconds)
        {
            time += seconds;
            while (due.Count > 0 && due.MinBy(d => d.at) is var next && next.at <= time)
            {
                due.Remove(next);
                next.call();
            }
        }

        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        /// <summary>
        /// A writable field here, while Unity's activeSelf is read-only.
        /// </summary>
        public bool activeSelf = true;
        public readonly Transform transform = new();
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Components without the method are skipped silently, while Unity by default logs an error
        /// when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, params object[] args) => components.ForEach(c => Engine.Call(c, methodName, args));

        public static GameObject Find(string name) => Engine.scene.Find(o => o.activeSelf && o.name == name);
        /// <summary>
        /// Any tag matches here, while Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        public Transform GetChild(int index) => Engine.scene.Where(o => o.transform.parent == this).ElementAt(index).transform;
    }

    public class Collider : Component { }

    public class Animator : Component
    {
        public bool enabled;
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.due.Add((Engine.time + time, () => Engine.Call(this, methodName)));

        /// <summary>
        /// Copies only the name, tag, active flag and position, not the components and children
        /// Unity copies, and ignores the rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            new(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf, transform = { position = position } };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
