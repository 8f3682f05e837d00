// Part of a plain stand-in for the Unity engine: random numbers from a seeded generator (Engine.Reset reseeds it).
namespace UnityEngine
{
    public static class Random
    {
        internal const int Seed = 12345;
        internal static System.Random source = new System.Random(Seed);

        public static float Range(float min, float max)
        {
            return min + (float)source.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return min < max ? source.Next(min, max) : min;
        }
    }
}
