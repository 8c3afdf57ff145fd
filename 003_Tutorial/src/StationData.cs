/*
 * Serializable station entry pairing an integer id with an EngNotation cost.
 */
using System;

[Serializable]
public class StationData {
    public int id;
    public EngNotation cost;
}
