using System.Collections.Generic;
using UnityEngine;

public class UpgradesDB
{
	public void Init()
	{
		this._upgradesSo = Resources.Load<UpgradesSO>("UpgradesSO");
		this._upgrades = new List<UpgradeData>();
		for (int i = 0; i < this._upgradesSo.Count; i++)
		{
			this._upgrades.Add(JsonUtility.FromJson<UpgradeData>(this._upgradesSo.upgrade[i].text));
		}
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
