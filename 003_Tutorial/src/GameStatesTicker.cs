/*
 * MonoBehaviour that relays Unity's FixedUpdate, Update and OnDisable messages to optional Action
 * fields that other code can assign.
 */
using System;
using UnityEngine;

public class GameStatesTicker : MonoBehaviour
{
    public Action OnFixedUpdate;
    public Action OnUpdate;
    public Action OnDisabled;
    
    void FixedUpdate() {
        OnFixedUpdate?.Invoke();
    }
    
    void Update() {
        OnUpdate?.Invoke();
    }

    void OnDisable() {
        OnDisabled?.Invoke();
    }
}
