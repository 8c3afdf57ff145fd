/*
 * Wraps the economy warning window. Awake hands it the MapLogic state, Show activates and opens it
 * only while it is hidden, and Hide closes it.
 */
using UnityEngine;

public class EconomyWarningUI : IStateGUIWithWindow<EconomyWarningWindow>
{
    private MapLogic logic => FSM.instance.GetState<MapLogic>();

    public override void Awake()
    {
        base.Awake();
        window.Init(logic);
    }
    
    public override void Show(){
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
