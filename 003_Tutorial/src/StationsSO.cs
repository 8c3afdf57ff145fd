/*
 * ScriptableObject asset holding the list of StationData entries, editable in Unity.
 */
using System.Collections.Generic;
using UnityEngine;

public class StationsSO : ScriptableObject {
    public List<StationData> stations;
}
