// A plain stand-in for the Unity engine: what src/ and the start call, with Unity's names and meaning.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only GameObjects leave the scene here; a destroyed component stays attached, where Unity
    /// removes it.
    /// </summary>
    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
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
    /// A missing method is skipped silently, where Unity's default logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value) =>
        components.OfType<MonoBehaviour>().Where(b => activeSelf).ToList().ForEach(b => b.Call(methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    readonly List<Transform> children = new();
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(Vector3.Zero);

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value);
    }

    /// <summary>
    /// Only the new parent's list changes: unlike Unity there is no parent link or removal from an
    /// old parent, and positions don't follow the parent.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);

    public Transform GetChild(int index) => children[index];
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;
    readonly List<(IEnumerator routine, float resumeAt)> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        // Each yield must be a WaitForSeconds; a yielded null, which Unity accepts, throws here.
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
    }

    internal void ResumeCoroutines()
    {
        foreach (var waiting in routines.Where(r => Time.time >= r.resumeAt).ToList())
        {
            routines.Remove(waiting);
            StartCoroutine(waiting.routine);
        }
    }

    internal void Call(string methodName, params object[] args) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class WaitForSeconds(float seconds)
{
    public readonly float seconds = seconds;
}

public class Collider : Behaviour
{
}

public class BoxCollider : Collider
{
    public Vector3 size = Vector3.One;
}

public class Rigidbody : Component
{
}

public class AudioSource : Behaviour
{
}

public class Sprite : Object
{
}

public static class Time
{
    public static float time, deltaTime;
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key) => ints.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static string loadedLevelName;

    public static void LoadLevel(string name)
    {
        loadedLevelName = name;
        // Only the name changes and every object is doomed; unlike Unity, no scene is loaded.
        Engine.doomed.AddRange(Engine.objects);
    }
}

public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly List<Object> doomed = new();

    /// <summary>
    /// Only each object's own flag counts, so unlike Unity a child of an inactive parent still
    /// runs.
    /// </summary>
    static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> call) =>
        objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(which).ToList().ForEach(call);

    // 1/64 s, which floats add up exactly.
    public static void Frame()
    {
        Time.deltaTime = 1f / 64;
        // Awake waits for the next frame here, while Unity calls it when the component is added to
        // an active object.
        Each(b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); });
        Each(b => b.enabled && !b.started, b => { b.started = true; b.Call("Start"); });
        Each(b => b.enabled, b => b.Call("Update"));
        Each(b => b.enabled, b => b.ResumeCoroutines());
        Each(b => b.enabled, b => b.Call("LateUpdate"));
        objects.RemoveAll(doomed.Contains);
        doomed.Clear();
        Time.time += Time.deltaTime;
    }

    public static void Run(float seconds)
    {
        for (float end = Time.time + seconds; Time.time <= end;)
            Frame();
    }
}

public static class VectorMembers
{
    extension(ref Vector2 v)
    {
        public float x { get => v.X; set => v.X = value; }
        public float y { get => v.Y; set => v.Y = value; }

        public static Vector2 Scale(Vector2 a, Vector2 b) => a * b;
    }

    extension(Vector3 v)
    {
        public float x => v.X;
        public float y => v.Y;
        public static Vector3 forward => Vector3.UnitZ;
    }
}

public struct Quaternion(N.Quaternion q)
{
    readonly N.Quaternion q = q;

    public static Quaternion Euler(Vector3 euler) => new(N.Quaternion.CreateFromYawPitchRoll(Radians(euler.Y), Radians(euler.X), Radians(euler.Z)));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));

    public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.Transform(point, rotation.q);

    // Pitch and yaw; roll is not read back.
    public Vector3 eulerAngles => Angles(this * Vector3.UnitZ);

    static Vector3 Angles(Vector3 f) => new(Degrees(MathF.Asin(Math.Clamp(-f.Y, -1, 1))), Degrees(MathF.Atan2(f.X, f.Z)), 0);

    static float Radians(float degrees) => degrees * MathF.PI / 180;

    static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
}

public static class Mathf
{
    public static float Clamp01(float value) => Math.Clamp(value, 0, 1);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

    // A critically damped spring, exact over the frame.
    public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
    {
        float w = 2 / smoothTime, dt = Time.deltaTime, offset = ((current - target) % 360 + 540) % 360 - 180;
        float k = (currentVelocity + w * offset) * dt, decay = MathF.Exp(-w * dt);
        currentVelocity = (currentVelocity - w * k) * decay;
        return current - offset + (offset + k) * decay;
    }
}

public struct LayerMask
{
    public int value;

    public static implicit operator LayerMask(int value) => new() { value = value };
}

public struct RaycastHit
{
    public float distance;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = new() { distance = float.PositiveInfinity };
        foreach (var box in Engine.objects.Where(o => o.activeSelf && (layerMask >> o.layer & 1) == 1).Select(o => o.GetComponent<BoxCollider>()).Where(b => b?.enabled == true))
        {
            var (centre, half) = (box.transform.position - origin, box.size / 2);
            Vector3 a = (centre - half) / direction, b = (centre + half) / direction, near = Vector3.Min(a, b), far = Vector3.Max(a, b);
            float enter = Math.Max(0, Math.Max(near.X, Math.Max(near.Y, near.Z))), exit = Math.Min(far.X, Math.Min(far.Y, far.Z));
            if (enter <= exit && enter < hitInfo.distance)
                hitInfo.distance = enter;
        }
        return hitInfo.distance <= maxDistance;
    }
}
