// Stand-in for the Unity engine's input (UnityEngine.Input): there is no pointer device; the pointer rests at the
// bottom-left corner with no button held. The host delivers the player's input as typed commands instead.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
    }
}
