/*
 * Drives the window shown during building placement: its help line, money display, approve and
 * cancel buttons, and tutorial panel. Init links the window to the MapDrawBuildingsState taken
 * from the FSM and resets the panel and buttons. Hide clears the stored building through Deinit.
 * The state calls the help and money methods as the pointer moves over cells and as money changes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class MapDrawBuildingsWindow : MapDrawWindow 
{
    public Material redMaterial;
    public Material greenMaterial;
    public TMP_Text moneyText;
    public GameObject tutorialWindow;
    public GameObject infoButton;
    public Image tutorialImage;
    public TMP_Text tutorialText;
    
    private MapDrawBuildingsState _state;
    
    private BuildingData _currentBuilding;

    public override void Show() 
    {
        base.Show();
    }

    public void Init(BuildingData buildingData) 
    {
        _currentBuilding = buildingData;
        // The state is looked up in the FSM and also stored as the base window's draw state.
        _state = FSM.instance.GetState<MapDrawBuildingsState>();
        _drawState = _state;
        tutorialWindow.SetActive(false);
        buildButton.gameObject.SetActive(false);
        // Every Init starts with the default localized help in white, clearing any error shown
        // before.
        showDefaultHelp();
    }

    public void Deinit() 
    {
        _currentBuilding = null;
    }

    public override void Hide() 
    {
        base.Hide();
        Deinit();
    }
    
    public void showErrorHelp(string txt) 
    {
        // Error help is shown in red; showDefaultHelp restores the white default.
        helpText.text = txt;
        helpText.color = Color.red;
    }
    
    public void showDefaultHelp() 
    {
        helpText.text = Localization.Localize("MapDrawBuildingsUI_Help2");
        helpText.color = Color.white;
    }

    /// <summary>Shows the approve and cancel buttons once a cell can be marked.</summary>
    public void ShowArray()
    {
        buildButton.gameObject.SetActive(true);
        cancelButton.gameObject.SetActive(true);
    }

    /// <summary>Shows the tutorial window with its picture and text.</summary>
    public void SetWindow(AssetReference imageRef, string windowKey)
    {
        tutorialText.text = Localization.Localize(windowKey);
        if (imageRef != null)
            StartCoroutine(AsyncUtils.SetSpriteToImage(imageRef, tutorialImage));
    }

    public void UpdateMoney(EngNotation money, bool isEnough) 
    {
        moneyText.text = money.ToString();
        // White when affordable, red otherwise; CanAddMarker also sets this colour directly.
        moneyText.color = isEnough ? Color.white : Color.red;
    }
}
