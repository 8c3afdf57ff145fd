using UnityEngine;

public class ShipBar : MonoBehaviour
{
    public GameObject foreground;

    public void UpdateValue(float value)
    {
    }
}
