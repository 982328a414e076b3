// A stand-in for the Unity engine.
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class GameObject
{
    private List<Component> components = new();
    public string tag;
    public bool activeSelf;
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;
}

public class Transform : Component
{
    private Transform parentTransform;
    private List<Transform> children = new();
    public Vector3 position;
    public Quaternion rotation;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public Transform GetChild(int index) => children[index];
}

public class MonoBehaviour : Component
{
    private List<(string methodName, float time)> invoked = new();
    private float time;

    /// <summary>
    /// Unity runs the method itself after the delay; this stub only queues it, and Step runs it
    /// once summed step time reaches it.
    /// </summary>
    public void Invoke(string methodName, float time) => invoked.Add((methodName, this.time + time));

    public void Send(string message, params object[] args)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, args);
    }

    public void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        Send("Update");
        foreach (var call in invoked.Where(call => call.time <= time).ToList())
        {
            invoked.Remove(call);
            Send(call.methodName);
        }
    }
}

public class Collider : Component
{
}

public class Collision
{
    public GameObject gameObject;
}

/// <summary>
/// Unlike Unity, this stub has no physics: velocity changes only when code sets it.
/// </summary>
public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;
}

public struct Vector3
{
    public float x, y, z;
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
}

public struct Quaternion
{
}

public static class Time
{
    public static float deltaTime;
}
