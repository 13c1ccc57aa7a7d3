// Stand-in for the Unity engine: the members the scripts call, and Engine, which runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Unity names a copy after the original with "(Clone)" added; this stub keeps the name
    /// unchanged.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => this.tag == tag;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Unity applies MovePosition during the next physics update; this stub sets the transform at
    /// once.
    /// </summary>
    public void MovePosition(Vector2 position) => transform.position = position;
    public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
}

public class Animator : Behaviour
{
    public string playing;
    public void Play(string stateName) => playing = stateName;
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Collider2D : Behaviour
{
}

public class CircleCollider2D : Collider2D
{
    public float radius = 0.5f;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector2();
    public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => current + (target - current).normalized * MathF.Min(maxDistanceDelta, Distance(current, target));
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    float angle;
    public static Quaternion identity => new Quaternion();
    /// <summary>
    /// Keeps only the z angle, so x and y are dropped, unlike Unity's full 3D rotation.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        float radians = rotation.angle * MathF.PI / 180;
        float cos = MathF.Cos(radians), sin = MathF.Sin(radians);
        return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public enum KeyCode
{
    Space
}

public static class Mathf
{
    public static float Pow(float f, float p) => MathF.Pow(f, p);
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
    /// <summary>
    /// Returns the stored value as it is, without the smoothing Unity applies to keyboard axes.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float deltaTime, fixedDeltaTime = 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    static float physicsTime;

    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        List<MonoBehaviour> fresh;
        // Unity calls Start only on enabled behaviours; this stub calls it on each new behaviour,
        // enabled or not.
        while ((fresh = Behaviours().Where(started.Add).ToList()).Count > 0)
        {
            fresh.ForEach(b => Call(b, "Start"));
        }
        for (physicsTime += deltaTime; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
        {
            CallEnabled("FixedUpdate");
            List<CircleCollider2D> colliders = objects.Select(o => o.GetComponent<CircleCollider2D>()).Where(c => c != null && c.enabled).ToList();
            foreach (CircleCollider2D a in colliders)
            {
                // Unity sends OnTriggerStay2D only when one collider is a trigger and a
                // Rigidbody2D is involved; this stub sends it for any overlapping enabled circle
                // colliders.
                foreach (CircleCollider2D b in colliders.Where(b => b.gameObject != a.gameObject && Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius))
                {
                    a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => Call(behaviour, "OnTriggerStay2D", b));
                }
            }
        }
        CallEnabled("Update");
        Input.keysDown.Clear();
    }

    static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
    static void CallEnabled(string method) => Behaviours().Where(b => b.enabled).ToList().ForEach(b => Call(b, method));

    static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
    {
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, arguments);
    }
}
