/*
 * Serializable save record of one building id and its upgrade level.
 */
using System;

[Serializable]
public class BuildingProtoSave
{
    public string buildingId;
    public int upgradeLevel;
}
