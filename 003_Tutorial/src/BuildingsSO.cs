/*
 * ScriptableObject asset holding one BuildingData list per building category, eight lists in all.
 * They follow the order of the eight BuildingType members, with offices2 in the Office slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingsSO : ScriptableObject
{
    public List<BuildingData> energy;
    public List<BuildingData> research;
    public List<BuildingData> batteries;
    public List<BuildingData> offices2;
    public List<BuildingData> oreConverters;
    public List<BuildingData> ships;
    public List<BuildingData> refillers;
    public List<BuildingData> engineers;
}
