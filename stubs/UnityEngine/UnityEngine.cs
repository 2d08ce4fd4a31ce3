// Stand-in for the Unity engine, which cannot run here: only the members that the scripts and the example
// host call, each doing its plain work. No rendering and no physics engine; the host steps the bodies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    public bool activeSelf = true;
    public readonly Transform transform = new Transform();
    readonly List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        foreach (Component component in components)
        {
            if (component is T found)
            {
                return found;
            }
        }
        return default;
    }

    /// <summary>
    /// Only sets the flag here. Unity also sends OnEnable or OnDisable and affects the children.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public bool CompareTag(string tag)
    {
        return this.tag == tag;
    }

    /// <summary>
    /// Calls the named method, private ones included, on every component of this object that has it.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            // Any Component can receive the message here, not only MonoBehaviours. A name that no
            // component has does nothing, while Unity by default logs an error.
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
    public static void print(object message)
    {
        Console.WriteLine(message);
    }
}

public class Transform
{
    public Vector3 position;
    /// <summary>
    /// Always (1, 0, 0) in this stub. In Unity it follows the object's rotation.
    /// </summary>
    public Vector3 right => new Vector3(1, 0, 0);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;

    /// <summary>
    /// A force over this frame on a unit mass.
    /// </summary>
    public void AddForce(Vector2 force)
    {
        velocity = velocity + force * Time.deltaTime;
    }
}

public class Renderer : Component
{
    public bool enabled = true;
}

public class SpriteRenderer : Renderer
{
    public Color color = Color.white;
}

public class Collider2D : Component
{
}

public class Animator : Component
{
}

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector2(0, 0);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white => new Color(1, 1, 1, 1);

    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public static class Time
{
    public static float deltaTime;
}

public enum KeyCode
{
    Space,
    Escape,
    LeftArrow,
    RightArrow,
    C,
    K,
    M
}

public static class Input
{
    /// <summary>
    /// Set by the host: the keys pressed this frame.
    /// </summary>
    public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

    public static bool GetKeyDown(KeyCode key)
    {
        return pressed.Contains(key);
    }

    public static bool GetButtonDown(string buttonName)
    {
        return buttonName == "Jump" && pressed.Contains(KeyCode.Space);
    }

    /// <summary>
    /// Gives only -1, 0 or 1 from the keys pressed this frame, with no smoothing, while Unity's
    /// axis follows held keys and eases toward its target.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        if (axisName != "Horizontal")
        {
            return 0;
        }
        return (pressed.Contains(KeyCode.RightArrow) ? 1 : 0) - (pressed.Contains(KeyCode.LeftArrow) ? 1 : 0);
    }
}

public static class Application
{
    public static event Action quitting;

    public static void Quit()
    {
        quitting?.Invoke();
    }
}
