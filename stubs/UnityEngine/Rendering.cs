// Stand-in for the Unity engine (UnityEngine): rendering, animation, camera and GUILayout. Nothing is
// drawn; each holds the values set on it so that a run or a test can read them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Keeps the values set on renderers, animators, cameras and textures, and drives GUILayout from
/// queued presses instead of input.
/// </summary>
public class Material : Object
{
    [field: SerializeField] public Color color { get; set; } = Color.white;
}

public class Renderer : Component
{
    [field: SerializeField] public bool enabled { get; set; } = true;
    /// <summary>
    /// Returns the stored Material itself, unlike Unity, which gives each renderer its own copy.
    /// </summary>
    [field: SerializeField] public Material material { get; set; }
}

public class SpriteRenderer : Renderer
{
    [field: SerializeField] public Sprite sprite { get; set; }
}

public class Sprite : Object { }

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

// Triggers are kept as bools that SetTrigger sets, so GetBool reads whether one was fired.
public class Animator : Behaviour
{
    readonly Dictionary<int, bool> bools = new();

    public void SetBool(int id, bool value) => bools[id] = value;
    public bool GetBool(int id) => bools.TryGetValue(id, out var v) && v;
    public void SetTrigger(int id) => bools[id] = true;

    public static int StringToHash(string name)
    {
        uint h = 2166136261;
        foreach (char c in name) h = (h ^ c) * 16777619;
        return (int)h;
    }
}

public class Camera : Behaviour
{
    public static Camera main => World.comps.OfType<Camera>()
        .FirstOrDefault(c => c.alive && c.enabled && c.go.activeInHierarchy && c.CompareTag("MainCamera"));
}

public class Texture : Object
{
    public virtual int width { get; set; }
    public virtual int height { get; set; }
}

public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

public class Texture2D : Texture
{
    public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
    public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) => (this.width, this.height) = (width, height);

    /// <summary>
    /// Copies nothing, unlike Unity, which reads from the active render target.
    /// </summary>
    public void ReadPixels(Rect source, int destX, int destY) { }
    public void Apply() { }
}

public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }

public sealed class GUILayoutOption
{
    internal GUILayoutOption() { }
}

public static class GUILayout
{
    internal static readonly List<string> presses = new();

    /// <summary>Host hook: the next Button with this label returns true, once.</summary>
    public static void Press(string label) => presses.Add(label);

    public static bool Button(string text, params GUILayoutOption[] options) => presses.Remove(text);
    /// <summary>
    /// Returns the text unchanged, where Unity returns what was typed.
    /// </summary>
    public static string TextField(string text, params GUILayoutOption[] options) => text;
    public static void Label(string text, params GUILayoutOption[] options) { }
    public static void Box(Texture image, params GUILayoutOption[] options) { }
    public static void Space(float pixels) { }
    public static void BeginHorizontal(params GUILayoutOption[] options) { }
    public static void EndHorizontal() { }
    public static void BeginVertical(params GUILayoutOption[] options) { }
    public static void EndVertical() { }
    public static GUILayoutOption Width(float width) => new GUILayoutOption();
    public static GUILayoutOption Height(float height) => new GUILayoutOption();
}
