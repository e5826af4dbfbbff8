// Stand-in for the Unity engine (UnityEngine.AI): a NavMeshAgent that walks in a straight line toward
// its destination; there is no navigation mesh.

namespace UnityEngine.AI;

public sealed class NavMeshAgent : Behaviour
{
    Vector3 m_Destination;

    [field: SerializeField] public float speed { get; set; } = 3.5f;
    [field: SerializeField] public float angularSpeed { get; set; } = 120f;
    [field: SerializeField] public float stoppingDistance { get; set; }
    public bool isStopped { get; set; }
    public bool pathPending => false;
    public bool hasPath { get; private set; }
    public Vector3 velocity { get; private set; }
    public Vector3 destination { get => m_Destination; set => SetDestination(value); }
    public float remainingDistance => hasPath ? Vector3.Distance(transform.position, m_Destination) : 0f;

    public bool SetDestination(Vector3 target)
    {
        (m_Destination, hasPath) = (target, true);
        return true;
    }

    public bool Warp(Vector3 newPosition)
    {
        transform.position = newPosition;
        (hasPath, velocity) = (false, Vector3.zero);
        return true;
    }

    // One frame's walk: straight at the destination, facing the way it goes, with no overshoot.
    internal void Step(float dt)
    {
        velocity = Vector3.zero;
        if (!hasPath || isStopped) return;
        var to = m_Destination - transform.position;
        float d = to.magnitude, step = speed * dt;
        if (d > stoppingDistance)
        {
            var flat = new Vector3(to.x, 0f, to.z);
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
            if (step >= d)
            {
                transform.position = m_Destination;
                d = 0f;
            }
            else
            {
                transform.position += to * (step / d);
                velocity = to * (speed / d);
                d -= step;
            }
        }
        if (d <= stoppingDistance) (hasPath, velocity) = (false, Vector3.zero);
    }
}
