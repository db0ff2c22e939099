// Stands in for the Unity engine; Engine.Frame() runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only a null reference converts to false here, while Unity also treats a destroyed object as
    /// false.
    /// </summary>
    public static implicit operator bool(Object obj) { return obj != null; }

    public static void Destroy(GameObject obj)
    {
        // Destruction happens at once here and sends only OnDisable, while Unity destroys at the
        // end of the frame and also sends OnDestroy.
        obj.SetActive(false);
        GameObject.all.Remove(obj);
    }

    public static void DontDestroyOnLoad(Component target) { target.gameObject.kept = true; }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    internal bool kept;
    public string tag;
    public int layer;
    public Transform transform;

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
        Array.ForEach(components, type => AddComponent(type));
    }

    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        if (Engine.pending != null)
        {
            Engine.pending.Add(component);
        }
        else
        {
            Engine.Wake(component);
        }
        return component;
    }

    public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

    public void SetActive(bool value)
    {
        activeSelf = value;
        components.ForEach(c => Engine.Send(c, value ? "OnEnable" : "OnDisable"));
    }

    public void SendMessage(string methodName, object value) { components.ForEach(c => Engine.Send(c, methodName, value)); }
    public static GameObject Find(string name) { return all.Find(o => o.activeSelf && o.name == name); }
    /// <summary>
    /// An undefined tag gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) { return all.Find(o => o.activeSelf && o.tag == tag); }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    /// <summary>
    /// Only this object is searched here, while Unity also searches its parents.
    /// </summary>
    public T GetComponentInParent<T>() where T : Component { return GetComponent<T>(); }
    public bool CompareTag(string tag) { return gameObject.tag == tag; }
}

public class Transform : Component
{
    public Vector2 position;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) { Engine.Start(routine); }
}

public static class Engine
{
    internal static readonly List<IEnumerator> routines = new();
    internal static List<Component> pending;

    public static void Frame()
    {
        GameObject.all.FindAll(o => o.activeSelf).ForEach(o => o.SendMessage("Update", null));
        foreach (IEnumerator routine in routines.ToArray())
        {
            if (!(routine.Current is WaitForSecondsRealtime wait && (wait.seconds -= Time.unscaledDeltaTime) > 0) && !routine.MoveNext())
            {
                routines.Remove(routine);
            }
        }
    }

    internal static void Start(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add(routine);
        }
    }

    // A scene's components wake in creation order once the whole scene is built.
    internal static void Load(Action build)
    {
        List<Component> built = pending = new();
        build();
        pending = null;
        built.ForEach(Wake);
    }

    /// <summary>
    /// Start is never sent in this stub, though Unity calls it before a component's first Update.
    /// </summary>
    internal static void Wake(Component component)
    {
        Send(component, "Awake");
        Send(component, "OnEnable");
    }

    internal static void Send(Component component, string message, object value = null)
    {
        MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public record struct Vector2(float x, float y)
{
    public static readonly Vector2 down = new(0, -1);
}

public record struct Color(float r, float g, float b, float a)
{
    public static readonly Color black = new(0, 0, 0, 1);
}

public static class Mathf
{
    public const float Infinity = float.PositiveInfinity;

    public static float Abs(float f) { return Math.Abs(f); }
}

public static class Time
{
    public static float timeScale = 1;

    /// <summary>
    /// Every frame lasts exactly 0.02 s here, while Unity measures each frame's real duration.
    /// </summary>
    public const float unscaledDeltaTime = 0.02f;
    public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
}

public class WaitForSecondsRealtime
{
    internal float seconds;

    public WaitForSecondsRealtime(float time) { seconds = time; }
}

public class AsyncOperation
{
    public bool isDone = true;
}

public class Animator : Component
{
    public readonly Dictionary<string, object> values = new();

    public void SetTrigger(string name) { values[name] = true; }
    public void SetBool(string name, bool value) { values[name] = value; }
    public void SetFloat(string name, float value) { values[name] = value; }
}

public class Rigidbody2D : Component
{
    public bool isKinematic;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class ParticleSystem : Component
{
    public void Play() { Console.WriteLine(gameObject.name + " plays particles"); }
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) { Console.WriteLine(gameObject.name + " plays " + clip.name); }
}

public class AudioClip : Object
{
}

public class Texture : Object
{
}

public class Collider2D : Component
{
}

public static class LayerMask
{
    static readonly List<string> layers = new() { "Default" };

    /// <summary>
    /// An unknown name is added as a new layer here, while Unity returns -1 for it.
    /// </summary>
    public static int NameToLayer(string layerName)
    {
        if (!layers.Contains(layerName))
        {
            layers.Add(layerName);
        }
        return layers.IndexOf(layerName);
    }

    public static int GetMask(string layerName) { return 1 << NameToLayer(layerName); }
}

public struct RaycastHit2D
{
    public Vector2 point;
    public Collider2D collider;

    public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
}

public static class Physics2D
{
    // Straight down only: each collider in the mask is an endless floor at its object's height.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        RaycastHit2D hit = default;
        foreach (GameObject obj in GameObject.all)
        {
            float y = obj.transform.position.y;
            Collider2D collider = obj.GetComponent<Collider2D>();
            if (collider && (layerMask & 1 << obj.layer) != 0 && y <= origin.y && origin.y - y <= distance && (!hit || y > hit.point.y))
            {
                hit = new RaycastHit2D { point = new Vector2(origin.x, y), collider = collider };
            }
        }
        return hit;
    }
}

public class Shader : Object
{
    static readonly Dictionary<string, float> globals = new();

    public static float GetGlobalFloat(string name) { return globals.GetValueOrDefault(name); }
    public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
    /// <summary>
    /// Any name yields a new shader here, while Unity returns null when no shader has that name.
    /// </summary>
    public static Shader Find(string name) { return new Shader { name = name }; }
}

public class MaterialPropertyBlock
{
    internal readonly Dictionary<string, object> values = new();

    public void SetTexture(string name, Texture value) { values[name] = value ?? throw new ArgumentNullException(nameof(value)); }
    public void SetColor(string name, Color value) { values[name] = value; }
}
