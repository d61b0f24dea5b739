// Stand-in for the Unity engine: what the scripts call, and a frame step for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new();
    /// <summary>
    /// A zero vector gives NaN parts here; Unity returns the zero vector when the length is tiny.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Color {
    public float r, g, b;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    public static Color white => new Color(1, 1, 1);
    public static Color red => new Color(1, 0, 0);
    public static Color green => new Color(0, 1, 0);
    public static Color blue => new Color(0, 0, 1);
    public override string ToString() => $"RGB({r:F2}, {g:F2}, {b:F2})";
}

public class Object {
    public string name;
    /// <summary>
    /// Only a null check here; Unity also treats destroyed objects as false.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object {
    public Transform transform;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        // Awake runs even on an inactive GameObject here; Unity waits until the object becomes
        // active.
        Engine.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Inactive children are searched too, unlike Unity's default, which skips components on
    /// inactive objects.
    /// </summary>
    public T GetComponentInChildren<T>() => Tree().OfType<T>().FirstOrDefault();
    IEnumerable<Component> Tree() => components.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
    /// <summary>
    /// Only the flag changes here: there is no OnEnable or OnDisable, and Frame checks each
    /// object's own flag, not its parents'.
    /// </summary>
    public void SetActive(bool value) { activeSelf = value; }
    public static GameObject Find(string name) => Engine.objects.Find(g => g.activeSelf && g.name == name);
    public void SendMessage(string methodName, object value) { foreach (Component c in components) Engine.Call(c, methodName, value); }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    internal bool started;
    public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
    public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName); }
}

public class Transform : Component {
    public Vector3 position;
    internal float yaw;
    internal List<Transform> children = new();

    public Vector3 forward => new Vector3(MathF.Sin(yaw * MathF.PI / 180), 0, MathF.Cos(yaw * MathF.PI / 180));
    public Vector3 up => new Vector3(0, 1, 0);
    public void SetParent(Transform parent) { parent.children.Add(this); }
    public void Rotate(float x, float y, float z) { yaw += y; }
    public void Translate(float x, float y, float z) { Vector3 f = forward; position += new Vector3(f.z, 0, -f.x) * x + up * y + f * z; }
    public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
}

public class RectTransform : Transform { }

public class Light : Behaviour {
    public float intensity, shadowStrength;
    public Color color = Color.white;
}

public static class RenderSettings {
    public static float ambientIntensity;
    public static Color ambientSkyColor;
    public static Material skybox;
    public static bool fog;
}

public class Material : Object { }
public class Sprite : Object { }

public static class Resources {
    public static T Load<T>(string path) where T : Object, new() {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        string name = Path.GetFileName(path);
        return Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Any() ? new T { name = name } : null;
    }
}

public class ParticleSystem : Component {
    public bool isPlaying;
    public void Play() { isPlaying = true; }
}

public class AudioSource : Behaviour { }
public class Rigidbody : Component { }

public class Animator : Behaviour {
    public Dictionary<string, object> values = new();
    public void SetTrigger(string name) { values[name] = true; }
    public void SetFloat(string name, float value) { values[name] = value; }
    public void SetBool(string name, bool value) { values[name] = value; }
}

public class BoxCollider : Component {
    public Vector3 size = new Vector3(1, 1, 1);
    internal float top => transform.position.y + size.y / 2;
}

public struct RaycastHit {
    public BoxCollider collider;
}

public static class Physics {
    // Straight down only, as the scripts cast.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
        hit = new RaycastHit();
        foreach (BoxCollider box in Engine.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<BoxCollider>()).Where(b => b)) {
            Vector3 d = origin - box.transform.position;
            bool under = Math.Abs(d.x) <= box.size.x / 2 && Math.Abs(d.z) <= box.size.z / 2 && d.y >= box.size.y / 2;
            if (under && origin.y - box.top <= maxDistance && (!hit.collider || box.top > hit.collider.top)) hit.collider = box;
        }
        return hit.collider;
    }
}

public class CharacterController : Component {
    public bool isGrounded;

    public void Move(Vector3 motion) {
        Vector3 from = transform.position, to = from + motion;
        RaycastHit hit;
        isGrounded = false;
        // Only downward motion can collide here; Unity's controller also stops on walls and slopes
        // in any direction.
        if (motion.y < 0 && Physics.Raycast(new Vector3(to.x, from.y, to.z), motion, out hit, -motion.y)) {
            to.y = hit.collider.top;
            isGrounded = true;
        }
        transform.position = to;
    }
}

public static class Time {
    public static float deltaTime;
}

public static class Random {
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
    public static void LogError(object message) => Log(message);
}

public enum KeyCode { Q }

public static class Input {
    static HashSet<KeyCode> pressed = new();
    public static void Press(KeyCode key) { pressed.Add(key); }
    /// <summary>
    /// The first read consumes the press; Unity reports a key down for the whole frame.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => pressed.Remove(key);
}

public class ContextMenu : Attribute {
    public ContextMenu(string name) { }
}

public static class Engine {
    internal static List<GameObject> objects = new();
    internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new();
    internal static float time;

    public static void NewScene() { objects.Clear(); invokes.Clear(); }

    public static void Frame(float deltaTime) {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        List<MonoBehaviour> run = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (MonoBehaviour b in run.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        // FixedUpdate runs exactly once per frame here; Unity runs it on its own fixed step, zero
        // or more times a frame.
        foreach (MonoBehaviour b in run) Call(b, "FixedUpdate");
        foreach (MonoBehaviour b in run) Call(b, "Update");
        foreach (var i in invokes.Where(i => i.due <= time).ToList()) { invokes.Remove(i); Call(i.behaviour, i.method); }
    }

    internal static void Call(object target, string method, params object[] args) {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }
}
