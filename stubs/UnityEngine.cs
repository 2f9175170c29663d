// A plain stand-in for the Unity engine, as far as src/, stubs/ and the start call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    /// <summary>
    /// This stub makes member-wise copies of the prefab object's own components, so lists and
    /// references are shared, and the copy is always active; Unity also copies child objects and
    /// keeps the original's active state.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject prefab = (original as Component).gameObject;
        GameObject copy = new GameObject(prefab.name);
        copy.components = prefab.components.Select(each => (Component)each.MemberwiseClone()).ToList();
        copy.components.ForEach(each => each.gameObject = copy);
        copy.SetActive(true);
        return (T)(object)copy.components[prefab.components.IndexOf(original as Component)];
    }

    /// <summary>
    /// Removal is immediate and only for GameObjects, so a component passed in stays; Unity also
    /// destroys components, and does so later in the frame.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.sceneObjects.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public static List<GameObject> sceneObjects = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;
    public Transform transform => GetComponent<Transform>();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        sceneObjects.Add(this);
        foreach (Type type in components.Prepend(typeof(Transform))) {
            AddComponent(type);
        }
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(each => value && !each.awoken).ToList()) {
            behaviour.awoken = true;
            behaviour.Call("Awake");
        }
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.RemoveAll(each => each is Transform && component is Transform);
        component.FillSerializedFields();
        components.Add(component);
        SetActive(activeSelf);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Stand-in only: one frame.
    public static void RunFrame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (MonoBehaviour behaviour in ActiveBehaviours().Where(each => !each.started)) {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (MonoBehaviour behaviour in ActiveBehaviours()) {
            behaviour.Call("Update");
        }
        Input.leftButtonPressed = false;
    }

    static List<MonoBehaviour> ActiveBehaviours()
        => sceneObjects.Where(each => each.activeSelf).SelectMany(each => each.components.OfType<MonoBehaviour>()).ToList();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void FillSerializedFields()
    {
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
            Type type = field.FieldType;
            if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(this) == null
                && (type == typeof(string) || type == typeof(Events.UnityEvent) || typeof(IList).IsAssignableFrom(type))) {
                field.SetValue(this, type == typeof(string) ? "" : Activator.CreateInstance(type));
            }
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;

    internal void Call(string method)
    {
        try {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        } catch (TargetInvocationException e) {
            Console.WriteLine(e.InnerException);
        }
    }
}

public class Transform : Component
{
    /// <summary>
    /// Plain fields: a child's position does not follow its parent here, unlike Unity's world-space
    /// position.
    /// </summary>
    public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
    public Transform parent;

    public void SetParent(Transform newParent) => parent = newParent;
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition;
}

public struct Vector2
{
    public float x, y;
    public static Vector2 zero => default;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 zero => default;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color
{
    public float r, g, b, a;
}

public class Sprite : Object { }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
}

public static class Time
{
    public static float deltaTime;
}

public enum TouchPhase { Began, Moved, Ended, Canceled }

public struct Touch
{
    public int fingerId;
    public Vector2 position;
    public TouchPhase phase;
}

public static class Input
{
    public static bool leftButtonPressed;
    public static Vector3 mousePosition;
    public static Touch[] touches = new Touch[0];

    public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonPressed;
}

public static class Resources
{
    public static T[] LoadAll<T>(string path) where T : Object, new()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        return !Directory.Exists(folder) ? new T[0] : Directory.GetFiles(folder).Order()
            .Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
    }
}

public class SerializeField : Attribute { }

public class RequireComponent : Attribute
{
    /// <summary>
    /// The attribute adds nothing here; Unity adds the required component when the script is added.
    /// </summary>
    public RequireComponent(Type requiredComponent) { }
}
