using UnityEngine;

public class UpdateGameSimpleUI : MonoBehaviour
{
    public static UpdateGameSimpleUI instance;
    public UpdateGameWindow window;

    public void Awake()
    {
    }

    public static void Show()
    {
    }
}
