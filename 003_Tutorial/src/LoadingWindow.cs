using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Video;

public class LoadingWindow : MonoBehaviour
{
    public VideoPlayer player;
    public VideoPlayer introPlayer;
    
    private VideoPlayer currentPlayer;

    private LoadingState _state;
    private IEnumerator _routine;

    private bool playbackAlreadyCompleted = false;
    public void Show()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(() =>{ introPlayer.Play();});
    }

    void OnIntroPlayerPlaybackCompleted(VideoPlayer source){
        introPlayer.loopPointReached -= OnIntroPlayerPlaybackCompleted;
        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(() => {currentPlayer = player; player.Play(); player.loopPointReached += OnPlayerPlaybackCompleted; });
        sequence.AppendCallback(() => player.loopPointReached += OnPlaybackCompleted);
    }

    void OnPlayerPlaybackCompleted(VideoPlayer source)
    {
        #if UNITY_EDITOR
        playbackAlreadyCompleted = true;
        #endif
        player.loopPointReached -= OnPlayerPlaybackCompleted;
        if(_routine == null)
            _routine = coroPlayerWait();
        StartCoroutine(_routine);
    }

    public void Init(bool isIntro)
    {
        _state = FSM.instance.GetState<LoadingState>();
        if(isIntro)
        {
            introPlayer.loopPointReached += OnIntroPlayerPlaybackCompleted;
            return;
        }

        player.loopPointReached += OnPlayerPlaybackCompleted;
    }
    
    IEnumerator coroPlayerWait(){
        player.time = player.length;
        while(player.isPlaying){
            yield return null;
        }
    }

    void OnPlaybackCompleted(VideoPlayer source){
    #if UNITY_EDITOR
        playbackAlreadyCompleted = true;
    #endif
        player.loopPointReached -= OnPlaybackCompleted;
        _state.PlaybackCompleted();
    }
    void Update()
    {
    }
    
    public void Hide()
    {
        StopAllCoroutines();
        introPlayer.Stop();
        player.Stop();
    }
}
