/*
 * Serializable wrapper holding the list of BuildingProtoSave records.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BuildingsProtoSave
{
    public List<BuildingProtoSave> buildings;
}
