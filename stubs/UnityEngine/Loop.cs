// Stand-in for the Unity engine (UnityEngine): the frame loop (the host hooks Application.RunFrame
// and Application.ResetWorld), Time, messages, activation, coroutines and their yield
// instructions, Invoke, Debug and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.AI;

namespace UnityEngine;

public static partial class Application
{
    /// <summary>Host hook: advances the world by one frame of deltaTime seconds.</summary>
    public static void RunFrame(float deltaTime) => World.Frame(deltaTime);

    /// <summary>Host hook: forgets every object (all made before compare equal to null), coroutine,
    /// invoke, trigger pair, registered resource, GUI press and cached PlayerPrefs; Time goes to zero.</summary>
    public static void ResetWorld() => World.Reset();
}

public static class Time
{
    /// <summary>
    /// Both clocks advance only by the deltaTime the host passes to each frame, so
    /// realtimeSinceStartup here is the same stepped sum as time, not wall-clock time as in Unity.
    /// </summary>
    internal static double t, rt;
    public static float time => (float)t;
    public static float realtimeSinceStartup => (float)rt;
    public static float deltaTime { get; internal set; }
    public static int frameCount { get; internal set; }
}

public static class Screen
{
    /// <summary>
    /// The screen size is fixed at 1280 by 720 in this stub, while Unity reports the real screen or
    /// window size.
    /// </summary>
    public static int width => 1280;
    public static int height => 720;
}

public static class Debug
{
    /// <summary>
    /// Writes to standard output with no stack trace or context object, while Unity sends it to its
    /// own log and console.
    /// </summary>
    public static void Log(object message) => Console.WriteLine(message ?? "Null");
    public static void LogWarning(object message) => Console.WriteLine("Warning: " + (message ?? "Null"));
    public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));
}

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal object wait; // what the routine last yielded
    internal int frame; // the first frame it may resume in
    internal double until;
    internal bool done;
    internal Coroutine() { }
}

public sealed class WaitForSeconds(float seconds) : YieldInstruction
{
    internal readonly float seconds = seconds;
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public abstract class CustomYieldInstruction : IEnumerator
{
    public abstract bool keepWaiting { get; }
    public object Current => null;
    public bool MoveNext() => keepWaiting;
    public virtual void Reset() { }
}

public class WaitForSecondsRealtime(float time) : CustomYieldInstruction
{
    /// <summary>
    /// The deadline is set against the stepped clock, so this waits for enough frames of host-given
    /// deltaTime rather than for wall-clock seconds as in Unity.
    /// </summary>
    readonly double until = Time.rt + time;
    public override bool keepWaiting => Time.rt + World.Eps < until;
}

public sealed class WaitUntil(Func<bool> predicate) : CustomYieldInstruction
{
    public override bool keepWaiting => !predicate();
}

// The stand-in's world: the live objects, and what waits for a later phase of the frame.
internal static class World
{
    internal const double Eps = 1e-6; // waits on time tolerate float rounding in the sum of steps
    internal static int lastId, epoch;
    static bool inFrame, inEndOfFrame;
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Component> comps = new(), pendingStart = new();
    internal static readonly List<Coroutine> routines = new();
    internal static readonly List<(MonoBehaviour b, string method, double due)> invokes = new();
    internal static readonly List<Object> pendingDestroy = new();
    static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();
    static readonly Dictionary<Type, int> orders = new();

    internal static object Create(Type t)
        => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(null)
            ?? RuntimeHelpers.GetUninitializedObject(t);

    internal static int Order(Component c)
    {
        var t = c.GetType();
        if (!orders.TryGetValue(t, out var o)) orders[t] = o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
        return o;
    }

    internal static void LogException(Exception e) => Console.WriteLine("Exception: " + e);

    // Calls the most-derived instance method of that name, private ones too, and logs what it throws.
    internal static void Send(Object o, string name, params object[] args)
    {
        var key = (o.GetType(), name, args.Length);
        if (!methods.TryGetValue(key, out var m))
            for (var t = key.Item1; m == null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                methods[key] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
        if (m == null) return;
        try
        {
            if (m.Invoke(o, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator e && o is MonoBehaviour b) StartCoroutine(b, e);
        }
        catch (Exception e)
        {
            LogException(e);
        }
    }

    internal static void Wake(Component c)
    {
        c.awoken = true;
        Send(c, "Awake");
        Enable(c);
    }

    internal static void Enable(Component c)
    {
        if (!c.alive || c.live || !((Behaviour)c).m_Enabled || !c.go.activeInHierarchy) return;
        c.live = true;
        Send(c, "OnEnable");
        if (!c.started) pendingStart.Add(c);
    }

    internal static void Disable(Component c)
    {
        if (!c.live) return;
        c.live = false;
        Send(c, "OnDisable");
    }

    // After a hierarchy's activity changed: Awake/OnEnable in execution order, or OnDisable.
    internal static void Changed(GameObject g, bool was)
    {
        bool now = g.activeInHierarchy;
        if (now == was) return;
        var behaviours = Tree(g, false).OfType<MonoBehaviour>().ToList();
        if (now)
            foreach (var b in behaviours.OrderBy(Order).ToList())
            {
                if (!b.alive || !b.go.activeInHierarchy) continue; // an earlier Awake may have hidden it
                if (b.awoken) Enable(b);
                else Wake(b);
            }
        else
        {
            behaviours.ForEach(Disable);
            routines.ForEach(c => c.done |= !c.owner.go.activeInHierarchy);
        }
    }

    // The object, its components and its children's, in hierarchy order (all, or the active ones only).
    static IEnumerable<Object> Tree(GameObject g, bool all)
        => g.comps.Prepend<Object>(g).Concat(g.transform.children.Where(c => all || c.go.m_Active).SelectMany(c => Tree(c.go, all)));

    internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
    {
        if (!b.go.activeInHierarchy)
        {
            Debug.LogError($"Coroutine couldn't be started because the the game object '{b.name}' is inactive!");
            return null;
        }
        var c = new Coroutine { owner = b, routine = routine };
        routines.Add(c);
        Step(c);
        return c;
    }

    static void Step(Coroutine c)
    {
        try
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                foreach (var waiter in routines.ToList())
                    if (!waiter.done && waiter.wait == c) Step(waiter);
                return;
            }
        }
        catch (Exception e)
        {
            LogException(e);
            c.done = true;
            return;
        }
        var y = c.wait = c.routine.Current;
        // End of frame: this frame's, unless already past it; any other wait: from the next frame on.
        c.frame = Time.frameCount + (y is WaitForEndOfFrame && inFrame && !inEndOfFrame ? 0 : 1);
        if (y is WaitForSeconds w) c.until = Time.t + w.seconds;
    }

    static bool Ready(Coroutine c)
    {
        try
        {
            return Time.frameCount >= c.frame && c.wait switch
            {
                WaitForEndOfFrame => false,
                WaitForSeconds => Time.t + Eps >= c.until,
                CustomYieldInstruction y => !y.keepWaiting,
                Coroutine other => other.done,
                _ => true,
            };
        }
        catch (Exception e)
        {
            LogException(e);
            c.done = true;
            return false;
        }
    }

    static List<MonoBehaviour> Behaviours() => comps.OfType<MonoBehaviour>().OrderBy(Order).ToList();

    internal static void Frame(float dt)
    {
        Time.deltaTime = dt;
        Time.t += dt;
        Time.rt += dt;
        Time.frameCount++;
        inFrame = true;
        while (pendingStart.Count > 0)
        {
            var starts = pendingStart.OrderBy(Order).ToList();
            pendingStart.Clear();
            foreach (var b in starts.Where(b => b.alive && b.live && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
        }
        foreach (var b in Behaviours())
            if (b.alive && b.live && b.started) Send(b, "Update");
        foreach (var c in routines.ToList())
            if (!c.done && Ready(c)) Step(c);
        foreach (var i in invokes.ToList())
            if (!i.b.alive || Time.t + Eps >= i.due)
            {
                invokes.Remove(i);
                if (i.b.alive) Send(i.b, i.method);
            }
        // Trigger messages come once per frame here, after Update, coroutines and invokes. Unity
        // sends them from its fixed-timestep physics step, which runs before Update, and may run
        // zero or several times in one frame.
        Triggers.Step();
        foreach (var agent in comps.OfType<NavMeshAgent>().ToList())
            if (agent.alive && agent.enabled && agent.go.activeInHierarchy) agent.Step(dt);
        foreach (var b in Behaviours())
            if (b.alive && b.live) Send(b, "OnGUI");
        inEndOfFrame = true;
        foreach (var c in routines.ToList())
            if (!c.done && c.wait is WaitForEndOfFrame && c.frame <= Time.frameCount) Step(c);
        inEndOfFrame = false;
        while (pendingDestroy.Count > 0)
        {
            var doomed = pendingDestroy.ToList();
            pendingDestroy.Clear();
            doomed.ForEach(Kill);
        }
        objects.RemoveAll(g => g.destroyed);
        comps.RemoveAll(c => c.destroyed);
        routines.RemoveAll(c => c.done);
        inFrame = false;
    }

    // Destroy at frame end: OnDisable, then OnDestroy, then the objects leave the world.
    static void Kill(Object o)
    {
        // A Transform passed to Destroy is skipped here with no message, while Unity refuses it
        // and logs an error.
        if (!o || o is Transform) return;
        var list = o is GameObject g ? Tree(g, true).ToList() : new List<Object> { o };
        var cs = list.OfType<Component>().ToList();
        cs.ForEach(Disable);
        foreach (var c in cs.Where(c => c.awoken)) Send(c, "OnDestroy");
        if (o is GameObject root) root.transform.Detach();
        else if (o is Component k) k.go.comps.Remove(k);
        list.ForEach(x => x.destroyed = true);
        routines.ForEach(c => c.done |= c.owner.destroyed);
    }

    internal static void Reset()
    {
        epoch++;
        lastId = 0;
        objects.Clear();
        comps.Clear();
        routines.Clear();
        invokes.Clear();
        pendingStart.Clear();
        pendingDestroy.Clear();
        Triggers.pairs.Clear();
        Resources.assets.Clear();
        GUILayout.presses.Clear();
        PlayerPrefs.data = null;
        Time.t = Time.rt = Time.deltaTime = Time.frameCount = 0;
        inFrame = inEndOfFrame = false;
    }
}
