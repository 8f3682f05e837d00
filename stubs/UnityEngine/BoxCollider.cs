// Part of a plain stand-in for the Unity engine: a box-shaped collider (its size is Collider.size).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
