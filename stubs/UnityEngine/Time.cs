// Stand-in of Unity's Time: deterministic clocks advanced by PlayerLoopRunner.Step.
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_time, s_deltaTime, s_unscaledTime, s_unscaledDeltaTime, s_fixedTime;
        internal static bool s_inFixed;

        public static float time => s_inFixed ? s_fixedTime : s_time;

        public static float deltaTime => s_inFixed ? fixedDeltaTime : s_deltaTime;

        public static float unscaledTime => s_unscaledTime;

        public static float unscaledDeltaTime => s_unscaledDeltaTime;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }

        /// <summary>
        /// Reads the frame's unscaled clock, so it stays the same within a frame, unlike Unity's,
        /// which keeps counting real time.
        /// </summary>
        public static float realtimeSinceStartup => s_unscaledTime;

        internal static void Reset()
        {
            s_time = s_deltaTime = s_unscaledTime = s_unscaledDeltaTime = s_fixedTime = 0f;
            s_inFixed = false;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
