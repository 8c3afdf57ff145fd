/*
 * Copies upgrade definitions from a Resources asset into an unsorted list and finds one by its
 * type-name id; GetUpgrades returns that same list, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradesDB
{
	public void Init()
	{
		this._upgradesSo = Resources.Load<UpgradesSO>("UpgradesSO");
		this._upgrades = new List<UpgradeData>();
		this._upgrades.AddRange(this._upgradesSo.upgrades);
	}

	public UpgradeData FindUpgrade(string id)
	{
		return this._upgrades.Find((UpgradeData u) => u.Id == id);
	}

	public List<UpgradeData> GetUpgrades()
	{
		return this._upgrades;
	}

	private List<UpgradeData> _upgrades;

	private UpgradesSO _upgradesSo;
}
