// A plain stand-in for the Unity engine: only what the scripts in src/ call, and the frame loop the start runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 up = new(0f, 1f);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
}

public struct Vector3
{
    public float x, y;
    /// <summary>
    /// This stub has no z component, unlike Unity's Vector3.
    /// </summary>
    public Vector3(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector3 zero, up = new(0f, 1f), left = new(-1f, 0f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
}

public struct Quaternion { public static Quaternion identity; }
public enum KeyCode { None, Space, Escape }

public static class Time
{
    public static float timeScale = 1f, deltaTime;
    internal static double time; // scaled, added up frame by frame
}

public static class Input
{
    public static KeyCode key; public static bool click; // what the start holds for this frame
    public static bool GetKey(KeyCode k) => k == key;
    /// <summary>
    /// Returns true on every frame the key is held in this stub, whereas Unity's GetKeyDown is true
    /// only on the frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode k) => GetKey(k);
    public static bool GetMouseButtonDown(int button) => button == 0 && click;
}

public static class Application { public static bool quit; public static void Quit() => quit = true; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy always starts active in this stub, unlike Unity, where a clone of an inactive
        // object is inactive too.
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        original.components.ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        return copy;
    }
    public static void Destroy(GameObject obj, float t = 0f) => Engine.doomed.Add((obj, Time.time + t));
    public static T FindObjectOfType<T>() => Engine.Active<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform = new();
    internal List<Component> components = new();
    public GameObject() => Engine.objects.Add(this);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string t) => tag == t;
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component c)
    {
        c.gameObject = this;
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform { public Vector3 position; }

public class MonoBehaviour : Component
{
    internal string invoked; // by InvokeRepeating, at next and then every rate seconds
    internal double next, rate;
    /// <summary>
    /// Each script holds only one repeating call here, so a second call replaces the first; Unity
    /// keeps both.
    /// </summary>
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        (invoked, next, rate) = (methodName, Time.time + time, repeatRate);
}

public class Rigidbody2D : Component { public Vector2 velocity; }
public class Sprite { }
public class SpriteRenderer : Component { public Sprite sprite; }
public class Material { public Vector2 mainTextureOffset; }
public class MeshRenderer : Component { public Material material = new(); }
public class Collider2D : Component { public Vector2 size, offset; public bool isTrigger; }
public class Collision2D { public GameObject gameObject; }

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();
    // A screen 6 units wide and 10 high, centred on the camera, (0, 0) its bottom-left corner.
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x - 3f, p.y - 5f);
}

// The engine's part: the loaded scene's objects and the frame loop.
public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(GameObject obj, double due)> doomed = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();
    static HashSet<MonoBehaviour> started = new();

    public static List<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

    internal static void Send(Component c, string message, params object[] args) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

    public static void Frame()
    {
        if (SceneManager.pending is int scene)
        {
            objects.Clear();
            SceneManager.pending = null;
            SceneManager.scenes[scene]();
        }
        // The step is a fixed timeScale/60, not measured frame time as in Unity.
        Time.time += Time.deltaTime = Time.timeScale / 60f;
        var scripts = Active<MonoBehaviour>();
        foreach (var s in scripts.Where(started.Add)) Send(s, "Start");
        scripts.ForEach(s => Send(s, "Update"));
        if (Time.deltaTime > 0f) Physics(Time.deltaTime);
        foreach (var s in Active<MonoBehaviour>().Where(s => s.invoked != null))
            for (; s.next <= Time.time; s.next += s.rate) Send(s, s.invoked);
        foreach (var d in doomed.Where(d => d.due <= Time.time).ToList()) objects.Remove(d.obj);
        doomed.RemoveAll(d => d.due <= Time.time);
    }

    static void Physics(float dt)
    {
        foreach (var body in Active<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * dt;
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y) * dt;
            foreach (var a in body.gameObject.components.OfType<Collider2D>())
                foreach (var b in Active<Collider2D>().Where(b => b.gameObject != body.gameObject))
                    if (!Overlap(a, b)) contacts.Remove((a, b));
                    else if (contacts.Add((a, b)))
                        foreach (var (one, other) in new[] { (a, b), (b, a) })
                            one.gameObject.components.ForEach(c => Send(c, a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D",
                                a.isTrigger || b.isTrigger ? other : new Collision2D { gameObject = other.gameObject }));
        }
    }

    static bool Overlap(Collider2D a, Collider2D b)
    {
        var (p, q) = (a.transform.position, b.transform.position);
        return Math.Abs(p.x + a.offset.x - q.x - b.offset.x) * 2f < a.size.x + b.size.x &&
            Math.Abs(p.y + a.offset.y - q.y - b.offset.y) * 2f < a.size.y + b.size.y;
    }
}
