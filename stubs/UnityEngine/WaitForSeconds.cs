// Part of a plain stand-in for the Unity engine: a coroutine waits this much game (scaled) time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
