// Stand-in for the Unity engine (UnityEngine): Transform, a GameObject's position, rotation and
// scale under its parent, and its place in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    [SerializeField] Vector3 m_LocalPosition;
    [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
    [SerializeField] Vector3 m_LocalScale = Vector3.one;
    internal Transform parentRaw;
    internal readonly List<Transform> children = new();

    internal Transform() { }

    public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
    public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
    public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

    public Vector3 position
    {
        get => parentRaw is null ? m_LocalPosition : parentRaw.TransformPoint(m_LocalPosition);
        set => m_LocalPosition = parentRaw is null ? value : parentRaw.InverseTransformPoint(value);
    }

    public Quaternion rotation
    {
        get => parentRaw is null ? m_LocalRotation : parentRaw.rotation * m_LocalRotation;
        set => m_LocalRotation = parentRaw is null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
    }

    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 lossyScale => parentRaw is null ? m_LocalScale : Vector3.Scale(parentRaw.lossyScale, m_LocalScale);
    public Vector3 right => rotation * Vector3.right;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

    public Transform parent { get => parentRaw; set => SetParent(value, true); }
    public int childCount => children.Count;
    /// <summary>
    /// An index out of range throws ArgumentOutOfRangeException from the backing list in this stub,
    /// whereas Unity's GetChild throws a UnityException.
    /// </summary>
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform parent) => SetParent(parent, true);
    public void SetParent(Transform parent, bool worldPositionStays)
    {
        Vector3 p = position, s = lossyScale;
        Quaternion r = rotation;
        bool was = go.activeInHierarchy;
        Detach();
        parentRaw = parent;
        parent?.children.Add(this);
        if (worldPositionStays)
        {
            position = p;
            rotation = r;
            var ps = parent is null ? Vector3.one : parent.lossyScale;
            m_LocalScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
        }
        World.Changed(go, was);
    }

    internal void Detach()
    {
        parentRaw?.children.RemoveAll(c => ReferenceEquals(c, this));
        parentRaw = null;
    }

    public void LookAt(Transform target) => LookAt(target.position);
    public void LookAt(Vector3 worldPosition)
    {
        var d = worldPosition - position;
        if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
    }

    public Vector3 TransformPoint(Vector3 position)
    {
        var p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
        return parentRaw is null ? p : parentRaw.TransformPoint(p);
    }

    public Vector3 InverseTransformPoint(Vector3 position)
    {
        var p = parentRaw is null ? position : parentRaw.InverseTransformPoint(position);
        p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
        return new Vector3(p.x / m_LocalScale.x, p.y / m_LocalScale.y, p.z / m_LocalScale.z);
    }
}
