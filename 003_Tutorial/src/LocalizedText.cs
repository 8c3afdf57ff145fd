/*
 * Shows a TextMeshPro text in the current language: a key, taken once from CustomKey or from the
 * text the scene gave, is looked up through Localization at start and again on each language
 * change until the object is destroyed. SetKey swaps the key and shows its text at once,
 * initialising first if Awake has not run yet.
 */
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
        Init();
    }

    /// <summary>The key is CustomKey when set, else the text the scene gave the component.</summary>
    private void Init()
    {
        if (_inited)
            return;

        _inited = true;
        text = GetComponent<TMP_Text>();
        // A key already set by SetKey before Awake is kept.
        if (string.IsNullOrEmpty(_key))
            _key = string.IsNullOrEmpty(CustomKey) ? text?.text : CustomKey;

        Localization.AddLanguageListener(UpdateLocalization);
        UpdateLocalization();
    }

    private void OnDestroy()
    {
        if (_inited)
            Localization.RemoveLanguageListener(UpdateLocalization);
    }

    private void UpdateLocalization()
    {
        if (string.IsNullOrEmpty(_key) || text == null)
            return;

        text.SetText(Localization.Localize(_key));
    }

    public void SetKey(string key)
    {
        _key = key;
        Init();
        UpdateLocalization();
    }
}
