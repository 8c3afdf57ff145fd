/*
 * Holds the texts of the economy warning; Show, Hide and Update do nothing. Closing deactivates
 * the window and pops the state only when EconomyWarningState is still on top.
 */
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

        descriptionText.text = desc;
    }

    public void Hide()
    {
    }

    private void Update()
    {}
    
    public void OnCloseClick()
    {
        gameObject.SetActive(false);
        if (FSM.instance.CurrentState is EconomyWarningState)
            FSM.instance.PopState();
    }
}
