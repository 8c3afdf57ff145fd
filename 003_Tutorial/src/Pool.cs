using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface IPool<T>
{
    T Get();
    void Put(T item);
}

public abstract class Pool<T> : IPool<T>
{
    List<T> _items = new List<T>();

    protected abstract T CreateNewItem();

    public T Get()
    {
        var item = _items.FirstOrDefault();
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
}
