/*
 * Gives static access to a single error popup. Awake stores the instance and hides it, so Show
 * works only after Awake has run.
 */
using UnityEngine;

public class ErrorMessageSimpleUI : MonoBehaviour
{
    public static ErrorMessageSimpleUI instance;
    
    public ErrorMessageWindow window;
    
    public void Awake(){
        instance = this;
        gameObject.SetActive(false);
    }
    
    public static void Show(string title, string text)
    {
        instance.gameObject.SetActive(true);
        instance.window.gameObject.SetActive(true);
        instance.window.captionText.text = title;
        instance.window.descriptionText.text = text;
        // Resets the scale that closing the window sets to zero.
        instance.window.transform.localScale = Vector3.one;
    }
}
