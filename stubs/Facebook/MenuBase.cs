// Stand-in for the Facebook SDK example kit (Facebook.Unity.Example): MenuBase and Constants.
// A menu draws its title and GetGui through GUILayout in each OnGUI.
using UnityEngine;

namespace Facebook.Unity.Example;

public static class Constants
{
    public const string ProductUrl = "https://example.com/product.html";
    public const string Pricepoint = "example-pricepoint";
}

public abstract class MenuBase : MonoBehaviour
{
    public string Title { get; private set; }

    protected Texture2D LastResponseTexture { get; set; }

    protected abstract void GetGui();

    void OnGUI() => GetGui();

    protected void SetTitle(string title)
    {
        Title = title;
        GUILayout.Label(title);
    }

    protected void LabelAndTextField(string label, ref string text)
    {
        GUILayout.BeginHorizontal();
        GUILayout.Label(label);
        text = GUILayout.TextField(text);
        GUILayout.EndHorizontal();
    }

    protected bool Button(string label) => GUILayout.Button(label);
}
