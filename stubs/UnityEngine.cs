// Stand-in for the Unity engine, which is not on this machine: only the members that the scripts in
// src/ call, plus what example/Host.cs needs to lay out scenes and run their frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);

        public static float Distance(Vector2 a, Vector2 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        // Returns target itself once it is within maxDistanceDelta.
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            var distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
                return target;
            return new Vector2(current.x + (target.x - current.x) / distance * maxDistanceDelta,
                current.y + (target.y - current.y) / distance * maxDistanceDelta);
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
    }

    public struct Bounds { public Vector3 size; }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { width = 800, height = 600 };
    }

    public static class Time
    {
        public static float fixedTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool pressed;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    public class GameObject
    {
        // All objects of the loaded scene, in the order they were made; later ones lie on top.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private readonly List<GameObject> children = new List<GameObject>();

        public string name, tag;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, string tag = "Untagged", GameObject parent = null)
        {
            this.name = name;
            this.tag = tag;
            transform = new Transform { gameObject = this };
            (parent?.children ?? all).Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // The components of type T of the active objects of the loaded scene.
        internal static IEnumerable<T> Active<T>() => all.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // The object itself first, then its children.
        public T GetComponentInChildren<T>() =>
            GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1);
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        // Calls a message such as Start or Update, which scripts declare private, by name as Unity does.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, args);
    }

    // Orthographic, centred on the world origin, 5 units from the middle to the top of the screen.
    public class Camera : Component
    {
        private static float PixelsPerUnit => Screen.currentResolution.height / 10f;

        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            (p.x - Screen.currentResolution.width / 2f) / PixelsPerUnit,
            (p.y - Screen.currentResolution.height / 2f) / PixelsPerUnit);

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            p.x * PixelsPerUnit + Screen.currentResolution.width / 2f,
            p.y * PixelsPerUnit + Screen.currentResolution.height / 2f);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    // A box of size centred on the object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal bool Overlaps(Vector2 point, Vector2 otherSize) =>
            Math.Abs(transform.position.x - point.x) < (size.x + otherSize.x) / 2
            && Math.Abs(transform.position.y - point.y) < (size.y + otherSize.y) / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        // Only the zero direction the scripts use: the topmost active collider under origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = GameObject.Active<BoxCollider2D>().LastOrDefault(c => c.Overlaps(origin, Vector2.zero)),
            point = origin
        };
    }

    public class Animator : Component
    {
        internal string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    public class SpriteRenderer : Component
    {
        public Bounds bounds;
        public bool flipX;
    }

    public class Canvas : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded by the host at the end of the frame.
        internal static string requested;

        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}
