// Stand-in for the Unity engine: a static world that Engine.Frame steps.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute;
public class HeaderAttribute(string header) : Attribute;

public static class Engine
{
    internal static List<GameObject> World = new();
    internal static Dictionary<Object, float> Timed = new();

    public static void Reset() => (World, Timed, SceneManagement.SceneManager.BuildList, SceneManagement.SceneManager._active) = (new(), new(), new(), 0);

    public static GameObject Prefab() => new() { activeSelf = false };

    public static T Set<T>(this T target, string field, object value)
    {
        Members(target.GetType()).OfType<FieldInfo>().First(f => f.Name == field).SetValue(target, value);
        return target;
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        foreach (var b in Object.FindObjectsOfType<Behaviour>())
            if (b.enabled && b.gameObject.activeSelf)
            {
                if (!b._started && (b._started = true)) Call(b, "Start");
                Call(b, "Update");
                (b as MonoBehaviour)?.Resume();
            }
        foreach (var o in Timed.Keys.ToArray()) if ((Timed[o] -= deltaTime) <= 0 && Timed.Remove(o)) Object.Destroy(o);
    }

    internal static IEnumerable<MemberInfo> Members(Type t) => t == null ? []
        : t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Concat(Members(t.BaseType));

    internal static void Call(object o, string method) => (Members(o.GetType()).FirstOrDefault(m => m.Name == method) as MethodInfo)?.Invoke(o, null);

    internal static GameObject Clone(GameObject original, Action<GameObject> prepare)
    {
        var clone = Prefab();
        var from = original._components;
        foreach (var c in from) clone.Add(c.GetType());
        object Map(object v) => v == original ? clone : v is Component c && from.Contains(c) ? clone._components[from.IndexOf(c)] : v;
        for (var i = 0; i < from.Count; i++)
            foreach (var f in Members(from[i].GetType()).OfType<FieldInfo>().Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                f.SetValue(clone._components[i], Map(f.GetValue(from[i])));
        prepare(clone);
        clone.SetActive(true);
        return clone;
    }
}

public class Object
{
    /// <summary>
    /// Clones come back active here even from an inactive original; Unity keeps the original's
    /// active state.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        => Engine.Clone(original, clone => clone.transform.SetPositionAndRotation(position, rotation));

    /// <summary>
    /// Only GameObjects are removed here, and at once; Unity also destroys components and delays
    /// destruction until after the current Update loop.
    /// </summary>
    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0) Engine.Timed[obj] = t;
        else if (obj is GameObject g && Engine.World.Remove(g))
        {
            g.SetActive(false);
            foreach (var c in g._components) if (c._awoken) Engine.Call(c, "OnDestroy");
        }
    }

    public static T[] FindObjectsOfType<T>() => Engine.World.Where(g => g.activeSelf).SelectMany(g => g._components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal readonly List<Component> _components = new();

    public GameObject() => Engine.World.Add(this);

    public Transform transform { get; } = new();
    public bool activeSelf { get; internal set; } = true;

    public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

    internal Component Add(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        _components.Add(c);
        SetActive(activeSelf);
        return c;
    }

    public void SetActive(bool value)
    {
        if (!(activeSelf = value)) foreach (var m in _components.OfType<MonoBehaviour>()) m._routines.Clear();
        else
            foreach (var c in _components.Where(c => !c._awoken).ToArray())
            {
                c._awoken = true;
                Engine.Call(c, "Awake");
            }
    }
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
    /// <summary>
    /// Does nothing in this stub; Unity reparents the transform.
    /// </summary>
    public void SetParent(Transform parent) { }
    public void SetPositionAndRotation(Vector3 position, Quaternion rotation) => (this.position, this.rotation) = (position, rotation);
}

public class Component : Object
{
    internal bool _awoken;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class Behaviour : Component
{
    public bool enabled = true;
    internal bool _started;
}

public class MonoBehaviour : Behaviour
{
    internal readonly List<Stack<IEnumerator>> _routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        var stack = new Stack<IEnumerator>([routine]);
        if (Step(stack)) _routines.Add(stack);
    }

    internal void Resume()
    {
        foreach (var stack in _routines.ToArray()) if (!Step(stack)) _routines.Remove(stack);
    }

    static bool Step(Stack<IEnumerator> stack)
    {
        while (stack.TryPeek(out var top))
            if (!top.MoveNext()) stack.Pop();
            else if (top.Current is IEnumerator inner) stack.Push(inner);
            else return true;
        return false;
    }
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new();
}

public class Animator : Behaviour;
public class AudioClip : Object;
public class AsyncOperation;

public class AudioSource : Behaviour
{
    /// <summary>
    /// Plays nothing here, unlike Unity.
    /// </summary>
    public void PlayOneShot(AudioClip clip) { }
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    public static Vector2 insideUnitCircle => new Vector2(Next(), Next()) is var p && p.x * p.x + p.y * p.y <= 1 ? p : insideUnitCircle;
    static float Next() => System.Random.Shared.NextSingle() * 2 - 1;
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Vector2(float x, float y)
{
    public Vector2 normalized => MathF.Sqrt(x * x + y * y) is var m and > 0 ? new(x / m, y / m) : default;
}
