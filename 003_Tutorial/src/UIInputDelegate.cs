using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Hands the player's pointer input to the UI: a scene state's UI needs an event system to get it.</summary>
public class UIInputDelegate
{
    public void Initialize()
    {
        if (EventSystem.current == null) new GameObject("EventSystem").AddComponent<EventSystem>();
    }
}
