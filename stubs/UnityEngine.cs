// Stand-in for the Unity engine: what the scripts and the host call; Engine runs the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
#pragma warning disable CS0660, CS0661

namespace UnityEngine;

public class Object
{
    // A destroyed object equals null, as in Unity.
    static Object Live(Object o) => (o as GameObject ?? (o as Component)?.gameObject)?.destroyed == true ? null : o;
    public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, stage = 1, transform = { position = position, rotation = rotation } };
        foreach (var c in original.components)
            copy.Add((Component)c.MemberwiseClone());
        copy.Send("Awake");
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => obj.dieAt = System.Math.Min(obj.dieAt, Engine.time + t);
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public Transform transform = new Transform();
    public bool activeSelf = true;
    internal bool destroyed;
    internal double dieAt = double.PositiveInfinity;
    internal int stage; // 0: to awake, 1: to start, 2: running
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Finds only non-public instance methods, so a script's public Awake or Update is never called
    /// here, unlike Unity, which calls them whatever their access.
    /// </summary>
    internal void Send(string message, params object[] args)
    {
        foreach (var c in components.ToArray())
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Collider2D : Component { }
public class Rigidbody2D : Component { public Vector2 velocity; }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;

    public void Rotate(float x, float y, float z) =>
        rotation.eulerAngles = new Vector3(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Quaternion { public Vector3 eulerAngles; public static Quaternion identity => default; }

public static class Random
{
    static readonly System.Random random = new();
    /// <summary>
    /// The upper bound is never returned here, while Unity's float Range can return it.
    /// </summary>
    public static float Range(float min, float max) => min + (max - min) * (float)random.NextDouble();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time { public static float deltaTime; }

public static class Input
{
    public static int buttonPressed = -1; // set by the host for the next frame
    public static bool GetMouseButtonDown(int button) => button == buttonPressed;
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory and are lost when the process ends, unlike Unity, which keeps
    /// PlayerPrefs between runs.
    /// </summary>
    static readonly Dictionary<string, float> prefs = new();
    public static float GetFloat(string key) => prefs.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
}

public static class Engine
{
    public static readonly List<GameObject> objects = new(); // the running scene, oldest first
    internal static double time;

    public static void Load(int buildIndex)
    {
        objects.RemoveAll(o => o.destroyed = true);
        SceneManager.pending = null;
        SceneManager.active.buildIndex = buildIndex;
        SceneManager.scenes[buildIndex]();
    }

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        time += seconds;
        Advertisements.Advertisement.Finish();
        foreach (var (stage, message) in new[] { (0, "Awake"), (1, "Start"), (2, "Update") })
            foreach (var o in objects.Where(o => o.stage == stage && o.activeSelf).ToArray())
            {
                o.Send(message);
                o.stage = System.Math.Min(stage + 1, 2);
            }
        objects.RemoveAll(o => o.destroyed = o.dieAt <= time);
        Input.buttonPressed = -1;
        if (SceneManager.pending is int index)
            Load(index);
    }

    // Two colliders meet: each side's scripts get the other's collider.
    public static void Contact(GameObject a, GameObject b)
    {
        Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
        // Only a collider on each side is checked here; Unity also needs a Rigidbody2D and a
        // trigger collider before it sends OnTriggerEnter2D.
        if (ca == null || cb == null) return;
        a.Send("OnTriggerEnter2D", cb);
        b.Send("OnTriggerEnter2D", ca);
    }
}
