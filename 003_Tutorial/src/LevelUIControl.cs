/*
 * One entry in the level list. It shows the level id plus 1000 as its label, together with a
 * selection marker and a preview image, and forwards clicks to whatever subscribed to OnClick.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelUIControl : MonoBehaviour,IPointerClickHandler
{
    public Action<LevelUIControl> OnClick;
    
    
    public TMP_Text name;
    public RawImage image;
    public GameObject selection;
    
    [NonSerialized]
    [HideInInspector]
    public LevelData levelData;

    private bool _selected;
    public void Init(LevelData level)
    {
        levelData = level;
        // Level id 3 is labelled 1003.
        name.SetText((1000+level.id).ToString());
        Select(false);
    }

    public void Select(bool selected)
    {
        selection.SetActive(selected);
        _selected = selected;
    }
    
    /// <summary>
    /// Play goes straight to DroneEditorSelectLevelState with this level, not through OnClick.
    /// </summary>
    public void OnPlayClick()
    {
        FSM.instance.GetState<DroneEditorSelectLevelState>().OnPlayClick(levelData);
    }

    /// <summary>A click on the item; a click that carries no pointer data selects it too.</summary>
    public void OnPointerClick(PointerEventData eventData = null)
    {
        OnClick?.Invoke(this);
    }

    public void SetTexture(Texture2D texture)
    {
        image.texture = texture;
    }
}
