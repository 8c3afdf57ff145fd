using RenvoLin;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class MapEraseBuildingsWindow : MapDrawWindow
{
    public AssetReference eraserSprite;
    public GameObject tutorialWindow;
    public Image tutorialImage;
    public TMP_Text tutorialText;
    public TMP_Text tutorialButtonText;

    private MapEraseBuildingsState _state;

    public override void Show()
    {
        base.Show();

        _state ??= FSM.instance.GetState<MapEraseBuildingsState>();

        _drawState = _state;
        tutorialWindow.SetActive(false);
    }
    
    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>Shows the tutorial window with its picture, caption and, when given, its button text.</summary>
    public void SetTutorialImage(AssetReference imageRef, string captionKey, string windowKey, string buttonKey = null)
    {
        helpText.text = Localization.Localize(captionKey);
        tutorialText.text = Localization.Localize(windowKey);
        if (buttonKey != null)
            tutorialButtonText.text = Localization.Localize(buttonKey);
        if (imageRef != null)
            StartCoroutine(AsyncUtils.SetSpriteToImage(imageRef, tutorialImage));
        tutorialWindow.SetActive(true);
    }

    /// <summary>Keeps the tutorial window up while a building is to be erased; null hides it.</summary>
    public void SetTutorialHighlight(string building)
    {
        tutorialWindow.SetActive(building != null);
    }

    public void SetSendEngineerLabel()
    {
    }
}
