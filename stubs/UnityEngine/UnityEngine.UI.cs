// Part of the plain stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.UI;

public class Image : Component
{
    float fill = 1;
    public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
}

public class Text : Component
{
    public string text;
}
