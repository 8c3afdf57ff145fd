/*
 * A static handle to the update prompt: Awake registers the instance and hides it, and Show
 * reactivates it and its window.
 */
using UnityEngine;

public class UpdateGameSimpleUI : MonoBehaviour
{
    public static UpdateGameSimpleUI instance;
    public UpdateGameWindow window;

    public void Awake()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    public static void Show()
    {
        instance.gameObject.SetActive(true);
        instance.window.gameObject.SetActive(true);
    }
}
