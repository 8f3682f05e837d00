// Part of a plain stand-in for the Unity engine: a trigger box of the given size around the object's world position.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        /// <summary>The Rigidbody on this object or the nearest ancestor, which carries this collider.</summary>
        internal Rigidbody Body()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                if (!(body is null))
                    return body;
            }
            return null;
        }

        internal bool Touches(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Mathf.Abs(d.x) <= (size.x + other.size.x) / 2 && Mathf.Abs(d.y) <= (size.y + other.size.y) / 2
                && Mathf.Abs(d.z) <= (size.z + other.size.z) / 2;
        }
    }
}
