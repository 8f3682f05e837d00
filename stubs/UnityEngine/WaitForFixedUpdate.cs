// Part of a plain stand-in for the Unity engine: a coroutine waits for the next physics step (the next frame here).
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate
    {
    }
}
