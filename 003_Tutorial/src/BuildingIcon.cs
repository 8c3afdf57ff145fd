/*
 * Shows a building's level icon over a background image, loading the sprite asynchronously from an
 * addressable reference. Init first clears the images and stops the coroutines of earlier loads
 * through reset. InitWithImage starts from Deinit instead, which hides all three images but leaves
 * running coroutines alone.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class BuildingIcon : MonoBehaviour
{
    public Image back;
    public Image under;
    public Image icon;

    private Coroutine _setBackCoroutine;
    private Coroutine _setUnderCoroutine;
    private Coroutine _setSpriteCoroutine;

    public void Init(BuildingData data, int level)
    {
        // reset stops the coroutine of any earlier load before this level's icon is requested.
        reset();
        var levelIcon = data.getIcon(level);
        if (levelIcon != null)
        {
            _setSpriteCoroutine = StartCoroutine(SetBackCoroutine(levelIcon));
        }
        else
        {
            // With no icon for this level, the icon object is hidden, but the background below
            // still turns on.
            icon.sprite = null;
            icon.gameObject.SetActive(false);
        }
        under.enabled = false;
        back.enabled =  true;
    }

    public void Deinit()
    {
        icon.sprite = null;
        icon.gameObject.SetActive(false);
        under.enabled = false;
        back.enabled = false;
    }

    private void reset()
    {
        StopAllCoroutines();
        icon.gameObject.SetActive(true);
        
        back.enabled = false;
        under.enabled = false;
        icon.enabled = true;
    }
    
    public void InitWithImage(AssetReference asset)
    {
        // Deinit leaves the icon object hidden, so it is turned back on before the load starts.
        Deinit();
        icon.gameObject.SetActive(true);
        StartCoroutine(SetBackCoroutine(asset));
    }

    IEnumerator SetBackCoroutine(AssetReference asset)
    {
        // The background turns on at once, before the sprite arrives.
        back.enabled = true;
        yield return AsyncUtils.SetSpriteToImage(asset, icon);
    }
}
