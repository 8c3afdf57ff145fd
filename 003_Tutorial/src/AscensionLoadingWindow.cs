/*
 * Shows a loading label and slider, then plays the AscensionLoading animation after 0.7 s.
 * StateLoaded pops the FSM only while the loading state is still current, so a late call cannot
 * pop some other state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AscensionLoadingWindow : MonoBehaviour, IStateLoader
{
    public TMPro.TMP_Text text;
    public Slider slider;
    public Animator animator;

    private AscensionLoadingState _state;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Init(int value)
    {
        _state = FSM.instance.GetState<AscensionLoadingState>();
        text.text = "loading... " + value;
        slider.value = value;
        // StartCoroutine needs an active object, so Show must come before Init.
        StartCoroutine(WaitCoroutine());
    }

    IEnumerator WaitCoroutine()
    {
        yield return new WaitForSeconds(0.7f);

        StartLoading();
    }


    void StartLoading()
    {
        animator.Play("AscensionLoading", 0);
    }

    public void StateLoaded()
    {
        if (FSM.instance.CurrentState == _state)
            FSM.instance.PopState();
    }
}
