// Part of a plain stand-in for the Unity engine: a text label (not drawn; it holds its text).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
