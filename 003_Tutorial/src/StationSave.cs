/*
 * Serializable station state with its obstacle changes. GetObstacleAt returns the first modified
 * obstacle containing a point, or null when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class StationSave {
  public int id;
  public bool isPaid;
  public List<ObstacleSave> modifiedObstacles;

  public ObstacleSave GetObstacleAt(Point pos) {
    return modifiedObstacles.FirstOrDefault(o => o.ContainsPos(pos));
  }
}
