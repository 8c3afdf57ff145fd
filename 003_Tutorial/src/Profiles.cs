/*
 * Keeps a list of StaticDatabase objects and the name of the current one, and looks every entry up
 * by name. SetCurrent deactivates the previous database's object and activates the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public class Profiles
{
    public string current;
    public List<StaticDatabase> dbs;

    public List<string> GetNames()
    {
        return dbs.Select(d => d.name).ToList();
    }

    private StaticDatabase Find(string name)
    {
        // First throws when no database has that name, so Current and SetCurrent need current to
        // name an existing entry.
        return dbs.First(d => d.name == name);
    }
    
    public void SetCurrent(string name)
    {
        Current.gameObject.SetActive(false);
        current = name;
        Current.gameObject.SetActive(true);
    }

    public StaticDatabase Current => Find(current);

    public StaticDatabase AddAndSetCurrent()
    {
        var name = "Database";
        var num = 0;
        // Picks the first free suffix: with Database_0 and Database_1 taken, the new name is
        // Database_2.
        while (true)
        {
            if (!HasName($"{name}_{num}"))
            {
                name = $"{name}_{num}";
                break;
            }

            num++;
        }

        // The new database is a copy of the first entry's parent object, so dbs must not be empty.
        var go = UnityEngine.Object.Instantiate(dbs[0].transform.parent.gameObject);
        go.name = name;
        var db = go.GetComponentInChildren<StaticDatabase>(true);
        db.name = name;
        go.SetActive(false);

        dbs.Add(db);
        SetCurrent(name);

        return db;
    }
    
    private bool HasName(string name)
    {
        return dbs.Any(d => d.name == name);
    }
    
    public bool RemoveCurrent()
    {
        if (GetNames().Count <= 1) return false;
        
        var currentDb = Current;
        dbs.Remove(currentDb);
        UnityEngine.Object.DestroyImmediate(currentDb.gameObject);
        // current must move off the removed name before SetCurrent runs, because SetCurrent would
        // otherwise look up that name and fail.
        current = dbs[0].name;
        SetCurrent(dbs[0].name);

        return true;
    }

    public bool RenameCurrent(string name)
    {
        var currentDb = Current;
        if (HasName(name)) return false;

        currentDb.name = name;
        currentDb.transform.parent.gameObject.name = name;
        current = name;
        return true;
    }
}
