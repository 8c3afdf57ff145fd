using TMPro;
using UnityEngine;

public class MapDrawBuildingsWindow : MapDrawWindow 
{
    public Material redMaterial;
    public Material greenMaterial;
    public TMP_Text moneyText;
    
    private MapDrawBuildingsState _state;
    
    private BuildingData _currentBuilding;

    public override void Show() 
    {
        base.Show();
    }

    public void Init(BuildingData buildingData) 
    {
        _currentBuilding = buildingData;
    }

    public void Deinit() 
    {
    }

    public override void Hide() 
    {
    }
    
    public void showErrorHelp(string txt) 
    {
    }
    
    public void showDefaultHelp() 
    {
    }

    public void UpdateMoney(EngNotation money, bool isEnough) 
    {
        moneyText.text = money.ToString("");
    }
}
