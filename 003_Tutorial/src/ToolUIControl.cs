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
    }

    public void Deinit()
    {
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
