// Part of a plain stand-in for the Unity engine: the application; scene loads and opened addresses are recorded.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static string LastLoadedLevel { get; internal set; }
        public static string LastOpenedURL { get; internal set; }

        public static void LoadLevel(string name)
        {
            LastLoadedLevel = name;
        }

        public static void OpenURL(string url)
        {
            LastOpenedURL = url;
        }
    }
}
