/*
 * Close button of the error popup: it shrinks the popup's window to zero scale and deactivates
 * itself, and ErrorMessageSimpleUI.Show later reverses both.
 */
using TMPro;
using UnityEngine;

public class ErrorMessageWindow : MonoBehaviour
{
    public static ErrorMessageWindow instance;
    public TMP_Text captionText;
    public TMP_Text descriptionText;

    private void Awake()
    {
        instance = this;
    }

    
    public void OnCloseClick()
    {
        ErrorMessageSimpleUI.instance.window.transform.localScale = Vector3.zero;
        gameObject.SetActive(false);
    }
}
