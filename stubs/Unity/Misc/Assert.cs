// Stand-in for the Unity engine's assertions (UnityEngine.Assertions): a failed assertion is logged with
// Debug.LogAssertion and play goes on, as in a Unity player by default.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsTrue(bool condition)
        {
            if (!condition) Debug.LogAssertion("Assertion failed. Value was False\nExpected: True");
        }

        public static void IsNotNull<T>(T value) where T : class
        {
            if (value == null || value is Object o && o == null) Debug.LogAssertion("Assertion failed. Value was Null\nExpected: Value was not Null");
        }
    }
}
