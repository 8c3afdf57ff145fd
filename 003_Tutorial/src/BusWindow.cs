/*
 * Holds the bus window's close and tab buttons. The close click goes to BusState.Exit, whose state
 * is fetched from the FSM on Awake.
 */
using UnityEngine;

public class BusWindow : MonoBehaviour
{
    public RectTransform closeButton;
    public RectTransform tabButtonBuild;
    public RectTransform tabButtonUpgrade;
    public RectTransform tabButtonResearch;
    
    private BusState _state;
    
    private void Awake()
    {
        _state = FSM.instance.GetState<BusState>();
    }

    public void Show()
    {
        if(gameObject != null)
            gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnCloseClick()
    {
        _state.Exit();
    }
}
