// A plain stand-in for the Unity engine, holding only what these scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 forward = new(0, 0, 1), back = new(0, 0, -1), up = new(0, 1, 0), down = new(0, -1, 0);
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;
    public static Color red => new Color { r = 1, a = 1 };
    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public enum KeyCode { Z, S, Q, D, LeftShift, Space }

public enum ForceMode { Impulse }

public static class Input
{
    static HashSet<KeyCode> held = new(), last = new();
    public static void SetKeys(IEnumerable<KeyCode> keys) => (last, held) = (held, new(keys));
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !last.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !GetKey(key) && last.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    /// <summary>
    /// This stub draws nothing, unlike Unity, which draws the ray in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public class Transform
{
    public Vector3 position, eulerAngles;
    public void Rotate(float x, float y, float z) =>
        eulerAngles = new(eulerAngles.x + x, (eulerAngles.y + y + 360) % 360, eulerAngles.z + z);
    public void Rotate(Vector3 angles) => Rotate(angles.x, angles.y, angles.z);
    /// <summary>
    /// Only the yaw turns the offset here, while Unity's Translate in self space applies the full
    /// rotation.
    /// </summary>
    public void Translate(Vector3 v)
    {
        float yaw = eulerAngles.y * MathF.PI / 180;
        position += new Vector3(v.x * MathF.Cos(yaw) + v.z * MathF.Sin(yaw), v.y, v.z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
    }
}

public class GameObject
{
    public static List<GameObject> all = new();
    public string name;
    public Transform transform = new();
    List<Component> components = new();
    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
    }
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    internal static IEnumerable<T> All<T>() => all.SelectMany(o => o.components.OfType<T>());
    /// <summary>
    /// A message that no component handles is ignored silently here, whereas Unity's default
    /// SendMessage reports an error.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// This stub writes to the console, unlike Unity, whose print goes to the debug log.
    /// </summary>
    public static void print(object message) => Console.WriteLine(message);
}

public class AnimationState
{
    public float speed = 1;
}

public class Animation : Component
{
    Dictionary<string, AnimationState> states = new();
    string playing;
    /// <summary>
    /// An unknown clip name creates a new state here, where Unity gives null.
    /// </summary>
    public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new();
    public void Play(string name) => playing = name;
    public void Stop(string name) => playing = playing == name ? null : playing;
    public bool IsPlaying(string name) => playing == name;
}

public class Material
{
    public Color color;
}

public class MeshRenderer : Component
{
    public Material material = new();
}

public class BoxCollider : Component
{
    public Vector3 size;
    internal bool Contains(Vector3 p) => Enumerable.Range(0, 3).All(i => Math.Abs(p[i] - transform.position[i]) < size[i] / 2);
}

public record Collision(GameObject gameObject);

public class Rigidbody : Component
{
    public Vector3 velocity;
    Vector3 impulse;
    GameObject touching;
    public void AddForce(float x, float y, float z, ForceMode mode) => impulse += new Vector3(x, y, z);
    internal void Step(float step)
    {
        velocity += impulse + new Vector3(0, -9.81f, 0) * step;
        impulse = new();
        var next = transform.position + velocity * step;
        var hit = GameObject.All<BoxCollider>().FirstOrDefault(b => b.gameObject != gameObject && b.Contains(next))?.gameObject;
        if (hit == null)
        {
            transform.position = next;
        }
        else
        {
            // On a hit, this stub leaves the position unchanged and zeroes all of the velocity,
            // instead of resolving contact the way Unity's physics does.
            velocity = new();
            if (touching != hit)
            {
                gameObject.SendMessage("OnCollisionEnter", new Collision(hit));
            }
        }
        touching = hit;
    }
}

public record struct Ray(Vector3 origin, Vector3 direction);

public record struct RaycastHit(float distance, Vector3 point);

public static class Physics
{
    public static void Simulate(float step)
    {
        foreach (var body in GameObject.All<Rigidbody>())
        {
            body.Step(step);
        }
    }

    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new RaycastHit(float.PositiveInfinity, default);
        foreach (var box in GameObject.All<BoxCollider>())
        {
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float c = box.transform.position[i] - ray.origin[i], h = box.size[i] / 2, d = ray.direction[i];
                near = Math.Max(near, Math.Min((c - h) / d, (c + h) / d));
                far = Math.Min(far, Math.Max((c - h) / d, (c + h) / d));
            }
            if (near <= far && near < hit.distance)
            {
                hit = new RaycastHit(near, ray.origin + ray.direction * near);
            }
        }
        return hit.distance < float.PositiveInfinity;
    }
}
