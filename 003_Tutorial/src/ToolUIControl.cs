/*
 * Base for a clickable tool button: it loads its icon asynchronously, shows or hides a selection
 * highlight, and passes clicks on to OnToolClick subscribers.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Serialization;
using UnityEngine.UI;

public abstract class ToolUIControl : MonoBehaviour
{
    public event Action<ToolUIControl> OnToolClick;
	
    public Image image;
    public Image selection;
    [FormerlySerializedAs("type")] 
    public TMP_Text typeText;
	
    Coroutine _setSpriteCoroutine;
    
    protected void Init(AssetReference iconRef)
    {
        // Stopping the earlier icon load first keeps it from replacing the new icon; the selection
        // is cleared on every Init.
        Deinit();
        SetSelected(false);
        if (iconRef != null)
            _setSpriteCoroutine = StartCoroutine(AsyncUtils.SetSpriteToImage(iconRef, image));
    }

    public void Deinit()
    {
        if (_setSpriteCoroutine != null)
            StopCoroutine(_setSpriteCoroutine);
        _setSpriteCoroutine = null;
    }

    public void OnClick()
    {
        OnToolClick?.Invoke(this);
    }

    public void SetSelected(bool selected) 
    {
        if (selection != null)
            selection.color = selected ? Color.white : Color.white.MakeTransparent();
    }
}
