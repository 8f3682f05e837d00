// Part of a plain stand-in for the Unity engine: the space a Translate works in.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
