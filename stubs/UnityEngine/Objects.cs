// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject, Instantiate (with its copy of serialized fields) and the attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates Unity's object model in memory: GameObjects hold components, objects that were
/// destroyed or made before a world reset compare equal to null, and Instantiate deep-copies a
/// hierarchy along with its serialized fields through Serializer.
/// </summary>
public class Object
{
    internal int id = ++World.lastId, epoch = World.epoch;
    internal bool destroyed;
    string m_Name;

    public string name { get => GetName(); set => SetName(value); }
    internal virtual string GetName() => m_Name;
    internal virtual void SetName(string value) => m_Name = value;
    // False once destroyed at a frame's end, or once the world was reset after it was made.
    internal bool alive => !destroyed && epoch == World.epoch;

    public int GetInstanceID() => id;
    public override string ToString() => $"{name} ({GetType().FullName})";
    public override int GetHashCode() => id;
    public override bool Equals(object other) => other is Object o ? this == o : other == null && !alive;

    public static bool operator ==(Object x, Object y)
    {
        bool xn = x is null || !x.alive, yn = y is null || !y.alive;
        return xn || yn ? xn && yn : ReferenceEquals(x, y);
    }
    public static bool operator !=(Object x, Object y) => !(x == y);
    public static implicit operator bool(Object exists) => !(exists is null) && exists.alive;

    public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null, default);
    public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null, default);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position, rotation);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        => Clone(original, parent, position, rotation);
    // Done at the end of the frame.
    public static void Destroy(Object obj) => World.pendingDestroy.Add(obj);

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    /// <summary>
    /// Searches only components, unlike Unity, which also finds GameObjects and other loaded
    /// objects of the type, so a GameObject type argument gives an empty array here.
    /// </summary>
    public static T[] FindObjectsOfType<T>() where T : Object => World.comps.Where(c => c.alive && c.go.activeInHierarchy).OfType<T>().ToArray();

    // Copies a GameObject (or a Component's GameObject) with its components and children.
    static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
    {
        // Only a GameObject or Component can be copied here, unlike Unity, which also instantiates
        // a ScriptableObject or other Object; those throw ArgumentException here.
        var src = (original as GameObject ?? (original as Component)?.go) ?? throw new ArgumentException("Instantiate needs a GameObject or Component.");
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        var pairs = new List<(Component, Component)>();
        var copy = CopyTree(src, map, pairs);
        foreach (var (from, to) in pairs) Serializer.CopyFields(from, to, map, 0);
        copy.name = src.name + "(Clone)";
        Transform s = src.transform, t = copy.transform;
        // With no parent or place given, the copy stands where the original stands in the world.
        if (parent is null && position == null) (t.localPosition, t.localRotation, t.localScale) = (s.position, s.rotation, s.lossyScale);
        t.SetParent(parent, false);
        if (position != null) (t.position, t.rotation) = (position.Value, rotation);
        copy.m_Active = src.m_Active;
        World.Changed(copy, false);
        return (T)map[original];
    }

    // Builds the copy inactive and without messages; Clone activates it once its fields are set.
    static GameObject CopyTree(GameObject g, Dictionary<object, object> map, List<(Component, Component)> pairs)
    {
        var c = new GameObject(g.name) { m_Active = false, layer = g.layer, tag = g.tag };
        map[g] = c;
        foreach (var comp in g.comps)
        {
            var n = comp is Transform ? c.transform : (Component)World.Create(comp.GetType());
            if (n != c.transform) c.Attach(n);
            map[comp] = n;
            pairs.Add((comp, n));
        }
        foreach (var child in g.transform.children)
        {
            var cc = CopyTree(child.go, map, pairs);
            cc.transform.SetParent(c.transform, false);
            cc.m_Active = child.go.m_Active;
        }
        return c;
    }
}

// Copies fields as Unity serializes them: public or [SerializeField] ones, by value; references
// into the copied hierarchy point at the copies; other types are left as the initializers made them.
internal static class Serializer
{
    internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
    {
        for (var t = src.GetType(); t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    && Copy(f.GetValue(src), f.FieldType, map, depth, out var v))
                    f.SetValue(dst, v);
    }

    static bool IsSerializable(Type t) => t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
        && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);

    static bool Copy(object v, Type t, Dictionary<object, object> map, int depth, out object r)
    {
        r = v;
        if (depth > 10 || typeof(Delegate).IsAssignableFrom(t)) return false;
        if (typeof(Object).IsAssignableFrom(t))
        {
            if (v != null && map.TryGetValue(v, out var m)) r = m;
            return true;
        }
        if (t.IsValueType || t == typeof(string)) return true;
        bool array = t.IsArray && t.GetArrayRank() == 1, list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        if (v == null) return array || list || IsSerializable(t);
        if (!array && !list)
        {
            // The copy is built as the value's runtime type, unlike Unity's serializer, which
            // without SerializeReference stores a field as its declared type and drops a
            // subclass's extra fields.
            if (!IsSerializable(v.GetType())) return false;
            r = World.Create(v.GetType());
            CopyFields(v, r, map, depth + 1);
            return true;
        }
        var e = array ? t.GetElementType() : t.GetGenericArguments()[0];
        var items = new List<object>();
        foreach (var x in (IList)v)
            if (Copy(x, e, map, depth + 1, out var y)) items.Add(y);
            else return false;
        var n = array ? Array.CreateInstance(e, items.Count) : (IList)Activator.CreateInstance(t);
        for (int i = 0; i < items.Count; i++)
            if (array) n[i] = items[i];
            else n.Add(items[i]);
        r = n;
        return true;
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new();
    internal bool m_Active = true;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name)
    {
        this.name = name;
        World.objects.Add(this);
        Attach(transform = new Transform());
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public int layer { get; set; }
    public string tag { get; set; } = "Untagged";
    public bool activeSelf => m_Active;
    public bool activeInHierarchy => m_Active && (transform.parentRaw is null || transform.parentRaw.go.activeInHierarchy);
    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        m_Active = value;
        World.Changed(this, was);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type componentType)
    {
        foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            if (!r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
        var c = (Component)World.Create(componentType);
        Attach(c);
        if (c is MonoBehaviour && activeInHierarchy) World.Wake(c);
        return c;
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
    public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
    // Self and descendants, depth-first in child order; inactive objects are skipped.
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>()
    {
        var list = new List<T>();
        InChildren(this, list);
        return list.ToArray();
    }
    static void InChildren<T>(GameObject g, List<T> list)
    {
        if (!g.activeInHierarchy) return;
        list.AddRange(g.comps.OfType<T>());
        foreach (var child in g.transform.children) InChildren(child.go, list);
    }

    /// <summary>
    /// Matches the exact name only, unlike Unity, which also accepts a path with '/' separators.
    /// </summary>
    public static GameObject Find(string name) => World.objects.FirstOrDefault(g => g.alive && g.name == name && g.activeInHierarchy);

    internal void Attach(Component c)
    {
        c.go = this;
        comps.Add(c);
        World.comps.Add(c);
    }
}

public class Component : Object
{
    internal GameObject go;
    internal bool awoken, live, started; // live: OnEnable ran and OnDisable has not

    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public string tag { get => go.tag; set => go.tag = value; }
    internal override string GetName() => go?.name;
    internal override void SetName(string value) => go.name = value;
    public bool CompareTag(string tag) => go.tag == tag;
    public T GetComponent<T>() => go.GetComponent<T>();
    public Component GetComponent(Type type) => go.GetComponent(type);
    public T[] GetComponents<T>() => go.GetComponents<T>();
    public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
}

public class Behaviour : Component
{
    [SerializeField] internal bool m_Enabled = true;

    public bool enabled
    {
        get => m_Enabled;
        set
        {
            m_Enabled = value;
            if (awoken && value) World.Enable(this);
            else if (awoken) World.Disable(this);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);
    public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
    public void StopAllCoroutines() => World.routines.FindAll(c => c.owner == this).ForEach(c => c.done = true);
    public void Invoke(string methodName, float time) => World.invokes.Add((this, methodName, Time.t + time));
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    public static ScriptableObject CreateInstance(Type type)
    {
        var o = (ScriptableObject)World.Create(type);
        o.name = "";
        World.Send(o, "Awake");
        World.Send(o, "OnEnable");
        return o;
    }
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public abstract class PropertyAttribute : Attribute { }

public class HeaderAttribute(string header) : PropertyAttribute
{
    public readonly string header = header;
}

public class SpaceAttribute(float height) : PropertyAttribute
{
    public readonly float height = height;
    public SpaceAttribute() : this(8f) { }
}

public class TextAreaAttribute(int minLines, int maxLines) : PropertyAttribute
{
    public readonly int minLines = minLines, maxLines = maxLines;
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class CreateAssetMenuAttribute : Attribute
{
    public string menuName { get; set; }
    public string fileName { get; set; }
}

/// <summary>
/// Takes one type, unlike Unity, whose attribute also has two- and three-type constructors.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent(Type requiredComponent) : Attribute
{
    public Type m_Type0 = requiredComponent;
}

[AttributeUsage(AttributeTargets.Class)]
public class DefaultExecutionOrder(int order) : Attribute
{
    public int order { get; } = order;
}
