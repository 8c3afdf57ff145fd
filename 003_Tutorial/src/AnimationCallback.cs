/*
 * Keeps the arguments passed to Init and raises OnAnimEnded each time AnimEnded is called.
 */
using System;
using UnityEngine;

public class AnimationCallback : MonoBehaviour
{
    public Action OnAnimEnded;
    protected object[] _args;
    
    public virtual void Init(object[] args)
    {
        _args = args;
    }

    public void AnimEnded()
    {
        OnAnimEnded?.Invoke();
    }
}
