using UnityEngine;

public abstract class SmartListItem : MonoBehaviour {
    public abstract void Show();
    public abstract void Hide();
    public abstract void Deinit();

    public abstract Vector3 GetPosition();
}
