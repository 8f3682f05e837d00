// Part of a plain stand-in for the Unity engine: a rigid body; it only holds its values (no physics runs) and makes triggers fire.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Bodies never sleep here, so there is nothing to wake.</summary>
        public void WakeUp()
        {
        }
    }
}
