/*
 * Object pools. Pool keeps free items in a list and builds new ones through CreateNewItem when the
 * list is empty; PoolFunc supplies that factory as a delegate and can add hooks and a cap. Request
 * and ReturnToPool are the capped path and count free items in _free, which plain Get and Put
 * leave unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class Pool<T> : IPool<T>
{
    List<T> _items = new List<T>();

    protected abstract T CreateNewItem();

    public T Get()
    {
        var item = _items.FirstOrDefault();
        // Get takes the first free item; an empty list yields default, so a new item is made.
        if (null == item)
        {
            item = CreateNewItem();
        }
        else
        {
            _items.Remove(item);
        }

        return item;
    }

    public void Put(T item)
    {
        _items.Add(item);
    }
}

public class PoolFunc<T> : Pool<T>
{
    System.Func<T> createFn;

    public PoolFunc(System.Func<T> create)
    {
        createFn = create;
    }

    protected override T CreateNewItem()
    {
        return createFn();
    }

    int _capacity = int.MaxValue;
    System.Func<T, T> _onReturn;
    System.Action<T> _onRequest;
    System.Action<T> _onDestroy;
    int _free;

    /// <summary>A pool that keeps at most capacity free items: onReturn resets an item when it is made or
    /// given back, onRequest runs when it is handed out, onDestroy takes an item the pool has no room for.</summary>
    public PoolFunc(int capacity, System.Func<T, T> onReturn, System.Func<T> create, System.Action<T> onRequest,
        System.Action<T> onDestroy)
    {
        _capacity = capacity;
        _onReturn = onReturn;
        // New items pass through onReturn too, so fresh and reused items start in the same reset
        // state.
        createFn = () => _onReturn(create());
        _onRequest = onRequest;
        _onDestroy = onDestroy;
    }

    public PoolFunc(int capacity, System.Action<T> onReturn, System.Func<T> create, System.Action<T> onRequest,
        System.Action<T> onDestroy)
        : this(capacity, item => { onReturn(item); return item; }, create, onRequest, onDestroy)
    {
    }

    public T Request()
    {
        if (_free > 0)
            _free--;
        var item = Get();
        _onRequest?.Invoke(item);
        return item;
    }

    public void ReturnToPool(T item)
    {
        // Example with capacity 2: a third return while two are free goes to onDestroy instead.
        // After one Request, _free is 1 and the next return is accepted again.
        if (_free >= _capacity)
        {
            _onDestroy?.Invoke(item);
            return;
        }
        _free++;
        Put(_onReturn != null ? _onReturn(item) : item);
    }
}
