/*
 * Base for state UI components, with empty virtual Show, Hide, Pause and Resume hooks and a
 * GetState helper that looks up states through FSM.instance.
 */
using UnityEngine;

public class StateUI : MonoBehaviour
{
    protected bool _isActive;
        
    public virtual void Show() {}
    public virtual void Hide() {}
    public virtual void Pause() {}
    public virtual void Resume() {}

    protected T GetState<T>() where T : FSMState
    {
        return FSM.instance.GetState<T>();
    }
}
