/*
 * One row of the upgrade list. Show fills the shared BusItem fields from an info record, with the
 * next level and its cost, and a click hands the upgrade to BusUpgradeState. The current level
 * comes from the info's component.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BusUpgradeItem : BusItem, IPoolable<BusUpgradeItemInfo>
{
	public TMP_Text levelText;
	
	[SerializeField] private AssetReference researchIconAsset;
	[SerializeField] private AssetReference officeIconAsset;
	[SerializeField] private AssetReference factoryIconAsset;
	
	private UpgradeData _data;
	private BusUpgradeItemInfo _info;

	public void Show(BusUpgradeItemInfo info)
	{
		_info = info;
		_data = info.data;
		// The row offers level + 1. For example, at level 2 it shows next 3, priced at
		// GetModifiedCost(2).
		int level = Level;
		Init(info.logic, info.isUnlocked, Localization.GetUpgradeName(info.buildingData?.type ?? default, _data),
			string.Format(Localization.Localize("bus/next"), level + 1),
			_data.GetModifiedCost(level), Currency.Money, info.buildingData, true, level + 1);
		levelText.text = Localization.GetUpgradeLevel(level, _data.maxLevel);
	}

	/// <summary>
	/// With no info or no component, the upgrade counts as never bought, which is level 0.
	/// </summary>
	private int Level => _info != null && _info.component != null ? _info.component.level : 0;

	public void Hide() { }

	protected override BusItemState CheckCustomState()
	{
		// At or above maxLevel the row is MaxLevel, and UpdateCustomState then disables its
		// button.
		return _data != null && Level >= _data.maxLevel ? BusItemState.MaxLevel : BusItemState.Active;
	}

	protected override void UpdateCustomState(BusItemState state)
	{
		if (button != null)
			button.interactable = state != BusItemState.MaxLevel;
	}

	public void OnBuildClick()
	{
		FSM.instance.GetState<BusUpgradeState>().OnUpgradeClick(_data);
	}
}
