/*
 * Serializable map state held as one list per kind. Clear empties all five lists and throws if any
 * of them is null.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MapSave {
  public int id;
  public List<StationSave> stations;
  public List<BuildingPackSave> buildings;
  public List<EngineersSave> engineers;
  public List<ResearchSave> researches;
  public List<UpgradeSave> upgrades;

  public void Clear() {
    stations.Clear();
    buildings.Clear();
    engineers.Clear();
    researches.Clear();
    upgrades.Clear();
  }
}
