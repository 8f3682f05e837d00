// Part of a plain stand-in for the Unity engine: the play state of one animation clip.
namespace UnityEngine
{
    public sealed class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1;
    }
}
