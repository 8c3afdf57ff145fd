/// <summary>Stops the map camera from following drags (swipes) while a list covers the map, and lets it again.</summary>
public static class StrategicCameraSwipe
{
    public static void DisableSwipe(this StrategicCameraControl camera)
    {
        camera.enabled = false;
    }

    public static void EnableSwipe(this StrategicCameraControl camera)
    {
        camera.enabled = true;
    }
}
