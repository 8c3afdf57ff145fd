// Stand-in for the Unity engine: frame time, advanced by EngineLoop.Frame.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => time;
        public static float fixedUnscaledTime => unscaledTime;
        public static float smoothDeltaTime => deltaTime;
        /// <summary>
        /// In this stub this always equals time. Unity starts it again from zero when a scene
        /// loads.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static double timeAsDouble => time;
        public static int frameCount { get; private set; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        internal static void Advance(float frameTime)
        {
            frameCount++;
            unscaledDeltaTime = frameTime;
            unscaledTime += frameTime;
            // deltaTime is not limited by maximumDeltaTime in this stub, as it is in Unity.
            deltaTime = frameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
