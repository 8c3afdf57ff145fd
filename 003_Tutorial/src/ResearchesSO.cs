/*
 * ScriptableObject asset holding the list of ResearchData entries, editable in Unity.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResearchesSO : ScriptableObject
{
    public List<ResearchData> researches;
}
