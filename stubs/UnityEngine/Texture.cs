// Part of a plain stand-in for the Unity engine: an image (no pixels, only its size).
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }
}
