// Stand-in for the Unity engine's screen (UnityEngine.Screen): a fixed portrait phone screen, all of it safe.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }
}
