// Stand-in for the Unity engine (UnityEngine.UI): Text and Image, which hold their values; nothing is drawn.

namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    [field: SerializeField] public string text { get; set; } = "";
}

public class Image : MonoBehaviour
{
    [field: SerializeField] public float fillAmount { get; set; } = 1f;
    [field: SerializeField] public Sprite sprite { get; set; }
}
