using System;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;

public class EconomyWarningWindow : MonoBehaviour
{
    public TMP_Text captionText;
    public TMP_Text descriptionText;

    public void Show()
    {
    }

    public void Init(MapLogic logic)
    {
        string desc = "";
        switch (logic.repairMode)
        {
            case MapLogic.RepairMode.FixRequest:
                if (logic.repairContext.state == MapLogic.RepairContext.State.FixRequest)
                    desc = LocalizationManager.GetTranslation("economy_warning_forecast", true, 0, true, false, null, "ru-RU");
                else
                    desc = LocalizationManager.GetTranslation("economy_warning_final", true, 0, true, false, null, "ru-RU");
                break;
            case MapLogic.RepairMode.TotalingRequest:
                desc = LocalizationManager.GetTranslation("economy_warning_totaling", true, 0, true, false, null, "ru-RU");
                break;
        }

        descriptionText.text = desc.Replace("{NUM}","<color=#ffc600>"+ LevelPlugin.me.GarageItemSlot.label + "</color>");
    }

    public void Hide()
    {
    }

    private void Update()
    {}
    
    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }
}
