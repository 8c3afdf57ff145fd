/*
 * Runs the startup load. Sound preloading and the chain of download and service setup run side by
 * side, and the intro video reports its end through PlaybackCompleted. Each part sets flags in
 * _progress and then calls CheckLoaded, so whichever part finishes last moves the game to
 * MapLoadingState.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public class LoadingState : GameState<LoadingUI>
{
    private LoadingProgress _progress;
    
    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
        
        // Sound loading starts first; its callback may arrive before or after Init finishes.
        OnLoadingStarted();
        Init();
    }

    public void PlaybackCompleted()
    {
        _progress |= LoadingProgress.Video;
        CheckLoaded();
    }

    private void OnLoadingStarted(){
        var sound = SoundManager.Instance;
        sound.OnPreloadComplete += OnSoundLoadComplete;
        sound.StartCoroutine(sound.PreloadBase());
    }
    
    /// <summary>
    /// The steps run in order: localization and the service setup wait for the downloaded database.
    /// </summary>
    private async void Init()
    {
        DroneData.Init();
        await DownloadDatabase();
        InitLocalization();
        
        _progress |= LoadingProgress.Firebase;
        
        ui.mapLoading.Show();
        
        Global.instance.loadRemoteConfig();
        InitAnalytics();
        InitBilling();
        InitAds();
        
        CheckLoaded();
    }

    private void InitAnalytics(){
        Analytics.Init(new List<IAnalyticsImplementation>
        {
            new UnityAnalyticsImplementation(), new FacebookAnalyticsImplementation(), new AppsFlyerAnalytics()
        });
    }
    
    private async Task DownloadDatabase()
    {
        var path = ContentManager.GetManifestPath();
        var text = await ContentManager.Load(path);
        OnDataLoaded(text);
    }
    
    private void OnDataLoaded(string json)
    {
        var database = fsm.database;
        // FromJsonOverwrite fills the existing database object in place, so everything holding
        // fsm.database sees the new data; database.Init runs after the fill.
        JsonUtility.FromJsonOverwrite(json, database);
        database.Init();
        _progress |= LoadingProgress.Data;
    }
    
    private void InitLocalization()
    {
        Localization.Init();
        _progress |= LoadingProgress.Data;
    }
    
    private void OnSoundLoadComplete()
    {
        // The handler unsubscribes itself, so a later preload does not set the flag again or call
        // CheckLoaded.
        SoundManager.Instance.OnPreloadComplete -= OnSoundLoadComplete;
        _progress |= LoadingProgress.Sound;
        CheckLoaded();
    }
    
    private void InitBilling()
    {
        Iaps.Init();
    }
    
    private void InitAds()
    {
        Ads.Init();
    }
    
    /// <summary>Once the data, sounds, services and intro video are all done, the map starts loading.</summary>
    private void CheckLoaded()
    {
        // Besides needing every bit of LoadingProgress.All, this requires the state to be current,
        // so a late callback after the state has changed does not switch again.
        if ((_progress & LoadingProgress.All) == LoadingProgress.All && fsm.CurrentState == this)
        {
            fsm.ChangeState<MapLoadingState>();
        }
    }

    public override void Exit()
    {
        base.Exit();
        ui.Hide();
    }
}
