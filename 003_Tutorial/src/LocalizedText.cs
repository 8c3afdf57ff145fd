using TMPro;
using UnityEngine;

[RequireComponent(typeof(TextMeshProUGUI))]
public class LocalizedText : MonoBehaviour
{
    public bool needLayoutRebuild;
    
    private string _key;
    private TMP_Text text;
    private bool _inited;

    public string CustomKey;

    public void Awake()
    {
    }

    private void Init()
    {
    }

    private void OnDestroy()
    {
    }

    private void UpdateLocalization()
    {
    }

    public void SetKey(string key)
    {
    }
}
