/*
 * Base for rows of SmartList: Show and Hide toggle the GameObject, and Deinit and GetPosition can
 * be overridden. OnHideAnimationEnded raises OnRemoved, and Unity's OnDestroy forwards to
 * OnDestroyCalled.
 */
using UnityEngine;
using System;

public abstract class SmartListItem : MonoBehaviour
{
    public Action<SmartListItem> OnDestroyCalled;

    /// <summary>
    /// Starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public event Action<SmartListItem> OnRemoved = delegate { };
    public void OnHideAnimationEnded()
    {
        OnRemoved(this);
    }

    RectTransform _rectTransform;

    public RectTransform RectTransform()
    {
        _rectTransform = _rectTransform ?? this.transform as RectTransform;
        return _rectTransform;
    }

    public virtual void Deinit() { }
    public virtual void Show() { gameObject.SetActive(true); }
    public virtual void Hide() { gameObject.SetActive(false); }
    
    public virtual Vector3 GetPosition()
    {
        return transform.position;
    }

    private void OnDestroy()
    {
        try
        {
            // Handler exceptions are logged and swallowed, so destruction goes on.
            OnDestroyCalled?.Invoke(this);
        }
        catch (Exception)
        {
            Debug.LogError("CAN'T OnDestroyCalled?.Invoke(this);");
        }
    }
    
}
