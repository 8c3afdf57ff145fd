using Core.Scripts.StatesLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI of a scene state: the states library's window proxy, whose window is made from its prefab under
/// content when the UI wakes, with a background image that a state may set by asset path.
/// </summary>
public class IStateGUIWithWindow<T> : ProxyGUI<T> where T : MonoBehaviour
{
    public Image background;

    public T Window => window;

    /// <summary>Makes the window, hidden until the UI shows it.</summary>
    public virtual void Awake()
    {
        if (window != null) return;
        window = Instantiate(windowPrefab, content);
        window.gameObject.SetActive(false);
    }

    public void SetImage(string path)
    {
        StartCoroutine(AsyncUtils.SetSpriteToImage(path, background));
    }
}
