/*
 * A loading screen whose slider fills over a short minimum time while another state loads. Loading
 * completes only when the minimum time has passed and StateLoaded has been called, in either
 * order; OnStarted fires half a second later. Init restarts the whole cycle, and Hide cancels any
 * pending completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MapLoadingWindow : MonoBehaviour, IStateLoader
{
    protected static readonly int _startHash = Animator.StringToHash("Start");
    
    public Action OnStarted;
    
    [SerializeField] public Slider    slider;
    [SerializeField] public Animator  animator;
    [SerializeField] public TMP_Text  tip;

    private int stepsCount;
    private int currentStep;
    private float time;
    private LoadingState _loadingState;


    public void Show()
    {
        Init("");
    }

    public void Hide()
    {
        Deinit();
    }

    /// <summary>
    /// Resetting the flags to Started drops a StateLoaded from an earlier cycle, so that call must
    /// be made again after Init.
    /// </summary>
    public void Init(string text)
    {
        Deinit();

        _loadingState = LoadingState.Started;

        UpdateTime(0);

        StartCoroutine(WaitCoroutine());
    }

    /// <summary>
    /// Waits `time` seconds, then steps the timer by 0.1 every 0.1 s until it reaches MaxTime:
    /// starting from 0, that is 0.1, 0.2 and 0.3, about 0.3 s. After that, the slider is set full.
    /// </summary>
    private IEnumerator WaitCoroutine()
    {
        var timer = time;

        yield return new WaitForSeconds(time);

        while (timer < MaxTime)
        {
            timer += 0.1f;

            UpdateTime(timer);



            yield return new WaitForSeconds(0.1f);
        }

        UpdateTime(MaxTime);

        _loadingState |= LoadingState.MinTimePassed;

        CheckLoading();
    }

    private void UpdateTime(float t) => slider.value = t / MaxTime;

    private float MaxTime => 0.25f;

    private void StartLoading()
    {
        var state = FSM.instance.CurrentState;

        if (state is IStateLoader loader)
            loader.StateLoaded();
    }

    private void CheckLoading()
    {
        if ((_loadingState & LoadingState.StateLoaded) != 0 &&
            (_loadingState & LoadingState.MinTimePassed) != 0)
        {
            EndLoading();
        }
    }

    private void EndLoading()
    {
        StartCoroutine(coroCompleteAnim());
    }

    /// <summary>
    /// OnStarted must be set by this point, because it is invoked directly.
    /// </summary>
    private IEnumerator coroCompleteAnim()
    {
        yield return new WaitForSeconds(0.5f);

        Analytics.Custom("login");
        
        OnStarted();
    }
    
    /// <summary>
    /// Stops every coroutine on this component, including a pending completion.
    /// </summary>
    private void Deinit()
    {
        StopAllCoroutines();
    }

    [Flags]
    enum LoadingState
    {
        None          = 0,
        Started       = 1 << 0,
        MinTimePassed = 1 << 1,
        StateLoaded   = 1 << 2,

        All = Started | MinTimePassed | StateLoaded
    }

    #region IStateLoader

    public void StateLoaded()
    {
        _loadingState |= LoadingState.StateLoaded;

        CheckLoading();
    }

    #endregion

    public void AddSteps(int steps) => stepsCount += steps;

    public void NextStep(string text)
    {
        text += $" ({++currentStep}/{stepsCount})";
    }

    public void HideText()
    {
        tip.gameObject.SetActive(false);
    }
}
