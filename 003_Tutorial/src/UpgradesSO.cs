/*
 * A Unity asset that holds an editable list of UpgradeData entries, empty by default.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradesSO : ScriptableObject { 
	public List<UpgradeData> upgrades = new List<UpgradeData>();
}
