/*
 * Serializable wrapper around an Addressables audio reference that keeps the loaded clip. Preload
 * fills the clip asynchronously, IsLoaded reports it, and Play hands the sound to SoundManager,
 * which loads the clip itself if it is still empty.
 */
using System;
using UnityEngine.AddressableAssets;
using UnityEngine;

[Serializable]
public class Sound
{
    public AssetReference asset;
    
    private AudioClip _clip;

    public AudioClip Clip
    {
        get => _clip;
    }
    
    public bool IsLoaded => _clip != null;

    public void SetClip(AudioClip audioClip)
    {
        _clip = audioClip;
    }

    public void Preload()
    {
        asset.LoadAssetAsync<AudioClip>().Completed += handle =>
        {
            OnAssetLoaded(handle.Result);
        };
    }

    public void Play()
    {
        SoundManager.Instance.PlaySound(this);
    }
    
    private void OnAssetLoaded(AudioClip clip)
    {
        _clip = clip;
    }
}
