// A plain stand-in for the Unity engine: only the members that src/ and example/ call, and the frame
// loop (Engine.Frame) that runs them. It draws, plays and simulates nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion { }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    /// <summary>
    /// Unlike Unity, whose float Range can return max itself, this draws from min up to but never
    /// including max.
    /// </summary>
    public static float Range(float min, float max) => min + (max - min) * (float)random.NextDouble();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    /// <summary>
    /// This always gives 0, unlike Unity, which reads the named input axis.
    /// </summary>
    public static float GetAxis(string axis) => 0;
}

/// <summary>Records a quit or an opened address instead of acting on it: no browser here.</summary>
public static class Application
{
    public static bool quit;
    public static string url;
    public static void LoadLevel(int index) => Engine.pending = index;
    public static void LoadLevel(string name) => LoadLevel(Engine.Scenes.FindIndex(s => s.name == name));
    public static void Quit() => quit = true;
    public static void OpenURL(string address) => url = address;
}

public class Object
{
    /// <summary>
    /// The copy here is always active and gets no Awake, unlike Unity, where a clone keeps the
    /// original's active state and its scripts wake when it is active.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
        return copy;
    }

    public static void Destroy(GameObject gameObject) => gameObject.destroyed = true;
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform = new Transform();
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;

    public GameObject(string name)
    {
        this.name = name;
        Engine.Objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        (component as MonoBehaviour)?.Send("Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal void Message(string method, object argument)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            behaviour.Send(method, argument);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();
    readonly List<(string method, float due, float rate)> invokes = new List<(string, float, float)>();

    public static void print(object message) => Debug.Log(message);

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
    }

    public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Send(methodName));

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        invokes.Add((methodName, Time.time + time, repeatRate));

    /// <summary>Calls a message method by name, private ones too, as Unity does.</summary>
    internal object Send(string method, params object[] arguments) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);

    internal void RunDue()
    {
        foreach (var entry in routines.Where(r => Time.time >= r.due).ToList())
        {
            routines.Remove(entry);
            StartCoroutine(entry.routine);
        }
        for (int k = 0; k < invokes.Count; k++)
        {
            if (Time.time < invokes[k].due) continue;
            invokes[k] = (invokes[k].method, invokes[k].due + invokes[k].rate, invokes[k].rate);
            Send(invokes[k].method);
        }
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Material
{
    public Vector2 mainTextureOffset;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

/// <summary>The host's side: build settings, the scene's objects and the frame step.</summary>
public static class Engine
{
    public static readonly List<(string name, Action layout)> Scenes = new List<(string, Action)>();
    public static readonly List<GameObject> Objects = new List<GameObject>();
    public static string Scene;
    internal static int? pending;
    static double clock;
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    public static IEnumerable<MonoBehaviour> Behaviours() =>
        Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    /// <summary>Clears the scene's objects and lays out the scene at this build index.</summary>
    public static void Load(int index)
    {
        Objects.Clear();
        touching.Clear();
        pending = null;
        Scene = Scenes[index].name;
        Scenes[index].layout();
    }

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        clock += Time.deltaTime;
        Time.time = (float)clock;
        foreach (var body in Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
        {
            body.transform.position.x += body.velocity.x * Time.deltaTime;
            body.transform.position.y += body.velocity.y * Time.deltaTime;
        }
        Collide();
        var behaviours = Behaviours();
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Send("Start");
        }
        foreach (var behaviour in behaviours) behaviour.Send("Update");
        foreach (var behaviour in behaviours) behaviour.RunDue();
        Objects.RemoveAll(o => o.destroyed);
        if (pending != null) Load(pending.Value);
    }

    /// <summary>Sends the enter messages for each pair of boxes that began to overlap this frame.</summary>
    static void Collide()
    {
        var colliders = Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                // Here any two overlapping colliders touch, even with no Rigidbody2D on either,
                // unlike Unity, which sends no contact messages between two colliders without a
                // body.
                if (Math.Abs(a.transform.position.x - b.transform.position.x) >= (a.size.x + b.size.x) / 2
                    || Math.Abs(a.transform.position.y - b.transform.position.y) >= (a.size.y + b.size.y) / 2)
                    continue;
                now.Add((a, b));
                if (touching.Contains((a, b))) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.Message("OnTriggerEnter2D", b);
                    b.gameObject.Message("OnTriggerEnter2D", a);
                }
                else
                {
                    a.gameObject.Message("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    b.gameObject.Message("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
        touching = now;
    }
}
