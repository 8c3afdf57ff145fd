/*
 * Makes sure the object has a Button, adding one if it is absent, and hooks a click sound to it in
 * Awake, so button stays null until Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButton : MonoBehaviour
{
    public TMPro.TMP_Text TimerText;
    public GameObject Timer;
    
    public Button button { get; set; }

    void Awake()
    {
        button = GetComponent<Button>();
        if (button == null) button = gameObject.AddComponent<Button>();
        button.onClick.AddListener(delegate {SoundManager.Instance.OnButtonClick(); });
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
