/// <summary>Stops the map camera from following drags (swipes) while a list covers the map, and lets it again; taps and
/// hovers on cells still reach it, so the placement modes opened from a list take them.</summary>
public static class StrategicCameraSwipe
{
    public static void DisableSwipe(this StrategicCameraControl camera)
    {
        camera.swipeDisabled = true;
    }

    public static void EnableSwipe(this StrategicCameraControl camera)
    {
        camera.swipeDisabled = false;
    }
}
