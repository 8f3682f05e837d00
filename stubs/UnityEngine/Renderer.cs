// Part of a plain stand-in for the Unity engine: what draws an object (nothing is drawn; it holds its state).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
