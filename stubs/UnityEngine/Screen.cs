// Stand-in of Unity's Screen: the window size (settable by the start and tests).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }
}
