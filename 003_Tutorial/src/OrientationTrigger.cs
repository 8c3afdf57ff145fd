/*
 * Polls the screen size at most every half second, firing OnResolutionChange on any size change
 * and OnOrientationChanged, with true for landscape, when width against height flips. The last
 * size, orientation and countdown are static, so every instance shares them.
 */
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
        isAlive = true;
        resolution = new Vector2(Screen.width, Screen.height);
        isHorizontal = IsLandscapeMode();
    }

    private void Update()
    {
        if (!isAlive)
            return;
        // Time.deltaTime drives the countdown, so polling follows scaled game time.
        CheckDelay -= Time.deltaTime;
        if (CheckDelay > 0f)
            return;
        CheckDelay = 0.5f;

        var current = new Vector2(Screen.width, Screen.height);
        if (current == resolution)
            return;
        resolution = current;
        OnResolutionChange?.Invoke();

        bool horizontal = IsLandscapeMode();
        if (horizontal == isHorizontal)
            return;
        isHorizontal = horizontal;
        OnOrientationChanged?.Invoke(horizontal);
    }

    private void OnDestroy()
    {
        isAlive = false;
    }

    public static bool IsLandscapeMode()
    {
        // A square screen counts as portrait.
        return Screen.width > Screen.height;
    }

    [System.Serializable]
    public class OrientationChangedEvent : UnityEvent<bool>
    {
    }

    public OrientationChangedEvent OnOrientationChanged = new OrientationChangedEvent();
}
