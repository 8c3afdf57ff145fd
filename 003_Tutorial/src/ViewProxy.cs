/*
 * Lets a view receive a prefab whose type T is a Unity Object.
 */
using UnityEngine;

public interface ViewProxy<T> where T : Object
{
    void SetPrefab(T prefab);
}
