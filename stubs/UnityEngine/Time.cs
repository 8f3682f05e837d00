// Part of a plain stand-in for the Unity engine: frame time, set by Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float unscaledDeltaTime { get; internal set; } = 0.02f;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }
}
