/*
 * Opens the edit-level window only while it is inactive, so repeated Show calls do not restart its
 * animation; Hide animates it out.
 */
using DG.Tweening;
using UnityEngine;

public class LevelEditorEditLevelUI : IStateGUIWithWindow<LevelEditorEditLevelWindow>
{
    public override void Awake()
    {
        base.Awake();
    }

    public override void Show()
    {
        base.Show();
        if(!window.gameObject.activeInHierarchy)
        {
            window.gameObject.SetActive(true);
            window.Show();
        }
    }
    
    public override void Hide()
    {
        base.Hide();
        window.Hide();
    }
}
