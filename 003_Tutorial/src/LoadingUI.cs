/*
 * Holds the loading window and the map-loading window. Awake sets the loading window up for the
 * intro video, Show starts it only while it is inactive, and Hide stops it.
 */
using UnityEngine;

public class LoadingUI : IStateGUIWithWindow<LoadingWindow>
{
    public MapLoadingWindow mapLoading;
    public override void Awake(){
        base.Awake();
        window.Init(true);
    }

    public override void Show()
    {
        if(!window.gameObject.activeInHierarchy)
        {
            window.gameObject.SetActive(true);
            window.Show();
        }
        base.Show();
    }
    
    public override void Hide()
    {
        base.Hide();
        window.Hide();
    }
}
