// Stand-in for the Unity engine's input (UnityEngine.Input): there is no pointer device; the pointer rests where the
// host last put it (the bottom-left corner at first) with no button held. The host delivers the player's input as
// typed commands instead, and moves the pointer as it delivers pointer events.
namespace UnityEngine
{
    public static class Input
    {
        /// <summary>The pointer's screen position; the host sets it as it delivers pointer events.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
    }
}
