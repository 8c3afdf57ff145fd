/*
 * Shows and hides the map screen together with its shared, top and right panels. The parent object
 * of each panel is toggled, along with the map content. Show turns them on before the base Show,
 * and Hide turns them off after the base Hide.
 */
using UnityEngine;

public class MapUI : IStateGUIWithWindow<MapWindow>
{
  public SharedUI sharedUI;
  public SharedTopUI topUI;
  public RightPanelUI rightUI;
  public GameObject content;
  public GameObject fieldTutorialArrow;

  public override void Awake()
  {
    base.Awake();
  }

  public override void Show()
  {
    this.sharedUI.transform.parent.gameObject.SetActive(true);
    this.topUI.transform.parent.gameObject.SetActive(true);
    this.rightUI.transform.parent.gameObject.SetActive(true);
    this.content.SetActive(true);
    base.Show();
  }

  public override void Hide()
  {
    base.Hide();
    this.sharedUI.transform.parent.gameObject.SetActive(false);
    this.topUI.transform.parent.gameObject.SetActive(false);
    this.rightUI.transform.parent.gameObject.SetActive(false);
    this.content.SetActive(false);
  }
}
