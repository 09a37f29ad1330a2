// A plain stand-in for the Unity engine, not Unity: no rendering, physics or animation.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;

    /// <summary>
    /// Instantiate here copies only the name, tag, child hierarchy and local positions, with no
    /// components, and ignores rotation, unlike Unity, which clones every component too.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
        var copy = Copy((original as Component)?.gameObject ?? original as GameObject);
        copy.transform.localPosition = position;
        return copy as T ?? copy.GetComponent<T>();
    }

    static GameObject Copy(GameObject original) {
        var copy = new GameObject(original.name) { tag = original.tag };
        foreach (var child in original.transform.children) Copy(child.gameObject).transform.SetParent(copy.transform);
        copy.transform.localPosition = original.transform.localPosition;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    List<Component> components = new();

    public GameObject(string name = "") {
        this.name = name;
        AddComponent<Transform>();
    }

    public Transform transform => (Transform)components[0];

    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour script) Engine.scripts.Add(script);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public bool enabled = true;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Transform parent;
    public List<Transform> children = new();
    /// <summary>
    /// Position here only adds parent offsets, ignoring parent rotation and scale, unlike Unity.
    /// </summary>
    public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

    public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

    public void SetParent(Transform parent) {
        this.parent = parent;
        parent.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);

    public void Invoke(string method, float time) => Engine.invokes.Add((Engine.time + time, this, method));

    public void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
}

// The engine's own loop, driven by example/.
public static class Engine
{
    public static Action<string> build;
    public static float time;
    public static List<MonoBehaviour> scripts = new();
    public static List<(float at, MonoBehaviour script, string method)> invokes = new();

    public static void Load(string scene) {
        scripts.Clear();
        invokes.Clear();
        build(scene);
        scripts.ForEach(script => script.Call("Awake"));
        scripts.ForEach(script => script.Call("Start"));
    }

    public static void Frame(float seconds) {
        time += seconds;
        foreach (var due in invokes.Where(i => i.at <= time).ToList()) {
            invokes.Remove(due);
            due.script.Call(due.method);
        }
        scripts.ToList().ForEach(script => script.Call("Update"));
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public class UnityEvent
{
    Action calls;
    public void AddListener(Action call) => calls += call;
    public void RemoveListener(Action call) => calls -= call;
    public void Invoke() => calls?.Invoke();
}

public static class RenderSettings
{
    public static Material skybox;
}

public class Material : Object { }
public class AnimationClip : Object { }
public class Rigidbody : Component
{
    public float drag;
    public bool useGravity;
}
public class Renderer : Component
{
    public Material material;
}
public class MeshRenderer : Renderer { }
public class Camera : Component { }
public class Collider : Component { }
public class RectTransform : Transform
{
    public Vector2 anchoredPosition;
}
public class Animator : Component
{
    /// <summary>
    /// Play does nothing in this stub, while Unity's Animator starts the named state.
    /// </summary>
    public void Play(string state, int layer, float time) { }
}
