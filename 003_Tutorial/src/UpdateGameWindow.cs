using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UpdateGameWindow : MonoBehaviour
{
    public void OnUpdateClick()
    {
    }
}
