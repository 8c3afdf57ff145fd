using System;
using UnityEngine;

/// <summary>The super ship flying over the map: it flies to a cell and reports its arrival.</summary>
public class SuperShipView : MonoBehaviour
{
    public float speed = 1f;

    private Action _onArrived;
    private Vector3 _target;
    private bool _flying;
    private float _delay;

    public void Init(Action onArrived)
    {
        _onArrived = onArrived;
    }

    public void Deinit()
    {
        _onArrived = null;
        _flying = false;
    }

    public void FlyToLogicPoint(Point point, float delay)
    {
        _target = Settings.PointToPos(point);
        _delay = delay;
        _flying = true;
    }

    /// <summary>A tap on the flying ship: it stops, goes and tells the map.</summary>
    public void OnMouseDown()
    {
        if (!_flying) return;
        _flying = false;
        gameObject.SetActive(false);
        FSM.instance?.GetState<MapState>()?.OnShipClicked();
    }

    private void Update()
    {
        if (!_flying) return;
        if (_delay > 0f)
        {
            _delay -= Time.deltaTime;
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, _target, speed * Time.deltaTime);
        if (transform.position != _target) return;
        _flying = false;
        _onArrived?.Invoke();
    }
}
