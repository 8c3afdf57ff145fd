using System;
using UnityEngine;

/// <summary>How a straight flight speeds up and slows down.</summary>
public enum LinearEaseTypes
{
    Linear,
    EaseInSine,
    EaseOutSine,
    EaseInOutSine,
}

/// <summary>Moves an object (its own transform unless another is given) from one local position to another in a set time.</summary>
public class LinearMoving : MonoBehaviour
{
    /// <summary>Keep one speed over the whole flight instead of easing in and out.</summary>
    public bool useFixedSpeed;

    private Transform _target;
    private Vector3 _from;
    private Vector3 _to;
    private float _duration;
    private float _elapsed;
    private LinearEaseTypes _ease;
    private Action _onFinished;
    private Action _onStep;
    private bool _moving;

    public bool IsMoving => _moving;

    public void Init(Vector3 from, Vector3 to, float duration, LinearEaseTypes ease = LinearEaseTypes.Linear,
        Action onFinished = null, Action onStep = null, Transform target = null, bool fixedSpeed = false)
    {
        _target = target != null ? target : transform;
        _from = from;
        _to = to;
        _duration = Mathf.Max(duration, 0.0001f);
        _elapsed = 0f;
        _ease = ease;
        _onFinished = onFinished;
        _onStep = onStep;
        useFixedSpeed = useFixedSpeed || fixedSpeed;
        _moving = true;
        _target.localPosition = from;
    }

    public void Stop()
    {
        _moving = false;
    }

    private void Update()
    {
        if (!_moving)
            return;

        _elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(_elapsed / _duration);
        _target.localPosition = Vector3.Lerp(_from, _to, useFixedSpeed ? t : Eased(t));
        _onStep?.Invoke();

        if (t < 1f)
            return;
        _moving = false;
        _onFinished?.Invoke();
    }

    private float Eased(float t)
    {
        switch (_ease)
        {
            case LinearEaseTypes.EaseInSine:
                return 1f - (float)Math.Cos(t * Math.PI / 2);
            case LinearEaseTypes.EaseOutSine:
                return (float)Math.Sin(t * Math.PI / 2);
            case LinearEaseTypes.EaseInOutSine:
                return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
            default:
                return t;
        }
    }
}
