// Part of a plain stand-in for the Unity engine: a coroutine waits for the end of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
