using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UpdateGameWindow : MonoBehaviour
{
    /// <summary>Opens the game's page in the store, where the new version is.</summary>
    public void OnUpdateClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
}
