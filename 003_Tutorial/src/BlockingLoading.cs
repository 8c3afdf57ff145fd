/*
 * Toggles a CanvasGroup that is visible and blocks raycasts while shown. Calling show again while
 * showing does nothing, whereas hide always applies. Awake exposes the component as the static
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlockingLoading : MonoBehaviour {
    public static BlockingLoading instance;

    public CanvasGroup canvas;
    private bool showing;

    private void Awake() {
        instance = this;
    }

    private void Start() { }

    public void show() {
        if (showing) return;
        this.canvas.blocksRaycasts = true;
        this.canvas.alpha = 1;
        this.showing = true;
    }

    public void hide() {
        this.canvas.alpha = 0;
        this.canvas.blocksRaycasts = false;
        this.showing = false;
    }
}
