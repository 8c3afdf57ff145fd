/*
 * Builds the consent text with a clickable policy link, opens the policy page when that link is
 * clicked, and scales the window in and out with DOTween. Init must run before the accept button
 * is used, since it fetches the GDPRState that records the acceptance. Accepting tells the state
 * first, then plays the closing animation, which deactivates the window when it ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;
using I2.Loc;

public class GDPRWindow : MonoBehaviour, IPointerClickHandler
{
    private const string PolicyUrl = "https://studio.example/privacy";

    private GDPRState _state;
    public SimpleButton acceptButton;
    public Camera camera;
    public TMP_Text textLine1;
    public TMP_Text textLine2;

    /// <summary>
    /// Wraps txt in an opening and a closing tag named tag. When url is not null or empty, the
    /// opening tag carries url as its value.
    /// </summary>
    private string wrap(string tag, string txt, string url)
    {
        if(!string.IsNullOrEmpty(url))
            return "<"+tag+"=\""+url+"\">"+txt+"</"+tag+">";
        return  "<"+tag+">"+txt+"</"+tag+">";
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if(textLine1.isActiveAndEnabled)
        {
            // FindIntersectingLink returns -1 when no link lies under the pointer, otherwise an
            // index into linkInfo.
            if(TMP_TextUtilities.FindIntersectingLink(textLine1, eventData.position, camera) != -1)
            {
                // The index is looked up a second time to read the link id; only the id policy
                // opens the page.
                var link = textLine1.textInfo.linkInfo[TMP_TextUtilities.FindIntersectingLink(textLine1, eventData.position, camera)].GetLinkID();
                if(link == "policy")
                {
                    Application.OpenURL(PolicyUrl);
                }
            }
        }
        if(textLine2.isActiveAndEnabled)
        {
            if(TMP_TextUtilities.FindIntersectingLink(textLine2, eventData.position, camera) != -1)
            {
                // The same check for the second text. As Start builds it, that text has no link
                // tag, so nothing matches there.
                var link = textLine2.textInfo.linkInfo[TMP_TextUtilities.FindIntersectingLink(textLine2, eventData.position, camera)].GetLinkID();
                if(link == "policy")
                {
                    Application.OpenURL(PolicyUrl);
                }
            }
        }
    }
    void Start(){
        
        // The first text holds three localized lines. The second line ends with the policy label
        // inside a link whose id is policy, which OnPointerClick looks for.
        var descStr =  wrap("size","<def>"+Localization.Localize("gdpr_text_line_1")+"</def>\n",null);
        descStr = descStr +  wrap("size","<def>"+Localization.Localize("gdpr_text_line_2")+"</def><link=\"policy\">"+Localization.Localize("gdpr_text_line_policy")+"</link>",null)+"\n";
        descStr = descStr +  wrap("size","<def>"+Localization.Localize("gdpr_text_line_3")+"</def>",null);
        
        textLine1.SetText(descStr);
        
        // The second text shows the policy label as plain text, joined to line four by a space.
        var descStr2 =  wrap("size","<def>"+Localization.Localize("gdpr_text_line_4")+"</def>",null)+" ";
        descStr2 = descStr2 +  wrap("size","<def>"+Localization.Localize("gdpr_text_line_policy")+"</def>",null);
        textLine2.SetText(descStr2);
    }
    
    public void Show()
    {
        // Scales the window from its current scale to 1 over 0.5 seconds.
        Sequence sequence = DOTween.Sequence();
        sequence.Join(transform.DOScale(1, 0.5f));
    }
    
    public void Init()
    {
        _state = FSM.instance.GetState<GDPRState>();
    }
    
    public void Hide()
    {
        Sequence sequence = DOTween.Sequence();
        // Shrinks the window from 1 to 0 over 0.5 seconds, starting at full size whatever its
        // current scale, then deactivates the object.
        sequence.Append(DOTween.To(()=>1, p=>transform.localScale = Vector3.one*p, 0, 0.5f));
        sequence.AppendCallback(() => { gameObject.SetActive(false); });
    }

    public void OnAcceptButtonClick()
    {
        // The state stores the acceptance and pops itself if it is current, before the window
        // animates out.
        _state.OnAccept();
        Hide();
    }
}
