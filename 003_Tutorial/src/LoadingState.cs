using System.Threading.Tasks;
using UnityEngine;

public class LoadingState : GameState<LoadingUI>
{
    private LoadingProgress _progress;
    
    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
        
        OnLoadingStarted();
        Init();
    }

    public void PlaybackCompleted()
    {
        CheckLoaded();
    }

    private void OnLoadingStarted(){
    }
    
    private async Task Init()
    {
        DroneData.Init();
        await DownloadDatabase();
        InitLocalization();
        
        _progress.serviseCompleted = true;
        
        ui.mapLoading.LoadAsync();
        
        InitAnalytics();
        InitBilling();
        InitAds();
        
        CheckLoaded();
    }

    private void InitAnalytics(){
    }
    
    private async Task DownloadDatabase()
    {
        var path = ContentManager.GetManifestPath();
        var text = await ContentManager.Load(path);
        OnDataLoaded(text);
    }
    
    private void OnDataLoaded(string json)
    {
        _progress.downloadCompleted = true;
    }
    
    private void InitLocalization()
    {
        _progress.translationCompleted = true;
    }
    
    private void OnSoundLoadComplete()
    {
        _progress.soundsLoadCompleted = true;
    }
    
    private void InitBilling()
    {
    }
    
    private void InitAds()
    {
    }
    
    private void CheckLoaded()
    {
    }

    public override void Exit()
    {
        base.Exit();
        ui.Hide();
    }
}
