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
	}

	public void Hide() { }

	protected override BusItemState CheckCustomState()
	{
		return default(BusItemState);
	}

	protected override void UpdateCustomState(BusItemState state)
	{
	}

	public void OnBuildClick() { }
}
