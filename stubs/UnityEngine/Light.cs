// Part of a plain stand-in for the Unity engine: a light (nothing is lit; it holds its intensity).
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}
