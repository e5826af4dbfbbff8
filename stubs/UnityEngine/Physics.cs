// Stand-in for the Unity engine (UnityEngine): colliders and their trigger messages, and Rigidbody.
// Physics is not simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public abstract class Collider : Component
{
    [field: SerializeField] public bool enabled { get; set; } = true;
    [field: SerializeField] public bool isTrigger { get; set; }
    public abstract Bounds bounds { get; }
}

public class BoxCollider : Collider
{
    [field: SerializeField] public Vector3 center { get; set; }
    [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

    // Rotation is ignored: the box is scaled by lossyScale and stays axis-aligned.
    public override Bounds bounds
    {
        get
        {
            var s = Vector3.Scale(size, transform.lossyScale);
            return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
        }
    }
}

public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

public class Rigidbody : Component
{
    [field: SerializeField] public bool isKinematic { get; set; }
    [field: SerializeField] public bool useGravity { get; set; } = true;
    public Vector3 velocity { get; set; }

    // A mass of 1: Force and Acceleration act over this frame's deltaTime, the others at once.
    public void AddForce(Vector3 force, ForceMode mode)
        => velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force;

    public void MovePosition(Vector3 position) => transform.position = position;
}

// Enter/Stay/Exit between enabled colliders of active objects whose bounds overlap, one a trigger.
internal static class Triggers
{
    internal static readonly Dictionary<(int, int), (Collider, Collider)> pairs = new();

    internal static void Step()
    {
        var cs = World.comps.OfType<Collider>().Where(c => c.alive && c.enabled && c.go.activeInHierarchy).ToList();
        var now = new Dictionary<(int, int), (Collider, Collider)>();
        for (int i = 0; i < cs.Count; i++)
            for (int j = i + 1; j < cs.Count; j++)
            {
                Collider a = cs[i], b = cs[j];
                if ((a.isTrigger || b.isTrigger) && a.go != b.go && a.bounds.Intersects(b.bounds)) now[(a.id, b.id)] = (a, b);
            }
        foreach (var p in now) Send(p.Value, pairs.ContainsKey(p.Key) ? "OnTriggerStay" : "OnTriggerEnter");
        foreach (var p in pairs.ToList())
            if (!now.ContainsKey(p.Key)) Send(p.Value, "OnTriggerExit");
        pairs.Clear();
        foreach (var p in now) pairs[p.Key] = p.Value;
    }

    // To every enabled MonoBehaviour of both objects, with the other collider.
    static void Send((Collider a, Collider b) p, string message)
    {
        foreach (var (self, other) in new[] { p, (p.b, p.a) })
            foreach (var b in self.go.comps.OfType<MonoBehaviour>().ToList())
                if (b.alive && b.live) World.Send(b, message, other);
    }
}
