/*
 * Serializable save record holding one building id string with its list of BuildingSave entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Serialization;

[Serializable]
public class BuildingPackSave
{
    public string buildingId;

    /// <summary>
    /// Data saved under the old name buildingsList still loads into l.
    /// </summary>
    [FormerlySerializedAs("buildingsList")]
    public List<BuildingSave> l;
}
