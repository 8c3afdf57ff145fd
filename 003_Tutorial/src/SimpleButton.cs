/*
 * Wraps a Button whose availability depends on three independent flags; each SetEnabled call
 * stores one flag and reapplies the state. Awake makes sure a Button exists so that onClick has a
 * target.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleButton : MonoBehaviour
{
    public Image Image;
    public Image GlowImage;
    public Sprite DisabledStateImage;
    public Sprite NormalStateImage;
    public RectTransform ContentEnabled;
    public RectTransform ContentDisabled;

    Button button;
    bool _enabled1;
    bool _enabled2;
    bool _enabled3;

    void Awake()
    {
        button = button ?? GetComponent<Button>();
        if (button == null) button = gameObject.AddComponent<Button>();
    }

    public Button.ButtonClickedEvent onClick => button.onClick;

    public void enableGlow(string color){
        GlowImage.gameObject.SetActive(true);
        // An unparseable color string leaves the old glow color, but the glow is still shown.
        if (ColorUtility.TryParseHtmlString(color, out var glowColor)) GlowImage.color = glowColor;
    }

    public void setColor(string color){
        if (ColorUtility.TryParseHtmlString(color, out var imageColor)) Image.color = imageColor;
    }
    void Start()
    {
    }

    public Button getButton(){
        return button;
    }
    public void SetEnabled1(bool enabled)
    {
        _enabled1 = enabled;
        UpdateState();
    }
    public void SetEnabled2(bool enabled)
    {
        _enabled2 = enabled;
        UpdateState();
    }
    public void SetEnabled3(bool enabled)
    {
        _enabled3 = enabled;
        UpdateState();
    }

    void UpdateState()
    {
        // The button is fetched again in case a setter runs before Awake.
        button = button ?? GetComponent<Button>();
        // The button works only when all three flags are true; all false disables it, and mixed
        // flags disable it too. The flags start false, so the button stays disabled until every
        // setter has passed true.
        if (_enabled1 == _enabled2 && _enabled2 == _enabled3)
        {
            button.enabled = _enabled1;

            Image.sprite = _enabled1 ? NormalStateImage : DisabledStateImage;
            ContentEnabled.gameObject.SetActive(_enabled1);
            ContentDisabled.gameObject.SetActive(!_enabled1);
        }
        else
        {
            button.enabled = false;

            Image.sprite = DisabledStateImage;
            ContentEnabled.gameObject.SetActive(false);
            ContentDisabled.gameObject.SetActive(true);
        }
    }
}
