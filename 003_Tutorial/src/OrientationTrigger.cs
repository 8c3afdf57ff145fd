using UnityEngine;
using UnityEngine.Events;

public class OrientationTrigger : MonoBehaviour
{
    public UnityEvent OnResolutionChange;
    public static float CheckDelay;
    public static Vector2 resolution;
    public static bool isHorizontal;
    private static bool isAlive = false;


    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
    }

    public static bool IsLandscapeMode()
    {
        return false;
    }

    [System.Serializable]
    public class OrientationChangedEvent : UnityEvent<bool>
    {
    }

    public OrientationChangedEvent OnOrientationChanged = new OrientationChangedEvent();
}
