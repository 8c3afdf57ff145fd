/*
 * Scene-wide sound player reached through Instance, with one music source and one sound source.
 * PreloadBase is the entry point: it applies the player's saved mute choices, starts every listed
 * load, waits until all clips are present, fires OnPreloadComplete and runs the random-track music
 * loop. PlaySound plays a clip at once when it is loaded, and otherwise loads it and plays it when
 * the load completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;
    
    public static SoundManager Instance
    {
        get
        {
            // Falls back to a scene search when accessed before Awake has set the instance.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
            }

            return _instance;
        }
    }

    public Action OnPreloadComplete;
    
    [SerializeField] AudioSource musicSource;
    [SerializeField] AudioSource soundSource;

    public AudioClip[] music;

    [Space]
    public Sound notEnoughResources;
    public Sound buttonClick;
    public Sound sellEnergyClick;
    public Sound buildingItemClick;
    
    public Sound upgradeBoughtClick;
    public Sound researchBoughtClick;
    public Sound buildingMarkerPlaced;

    public Sound buildingMarkerRemoved;
    public Sound buildingPlaced;
    public Sound buildingCancelled;

    public Sound eraseMarkerPlaced;
    public Sound eraseMarkerRemoved;
    public Sound erasePlaced;
    public Sound eraseCancelled;

    public Sound robotDialogue;
    
    public Sound coinsLoot;

    private bool _musicPaused = false;
    
    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>Silences the music and the sounds that the player muted (PP_MUSIC_MUTE, PP_SOUND_MUTE); the rest plays at full volume.</summary>
    public void UpdateMute()
    {
        // GetInt returns 0 for a missing key, so sound and music play until the player mutes them;
        // only the value 1 mutes.
        var muted = PlayerPrefs.GetInt(Settings.PP_SOUND_MUTE);
        if (muted == 1)
        {
            _instance.soundSource.volume = 0f;
        }
        else
        {
            _instance.soundSource.volume = 1f;
        }
        muted = PlayerPrefs.GetInt(Settings.PP_MUSIC_MUTE);
        if (muted == 1)
        {
            _instance.musicSource.volume = 0f;
        }
        else
        {
            _instance.musicSource.volume = 1f;
        }
    }

    /// <summary>The player mutes or unmutes the music; the choice is kept.</summary>
    public void MuteMusic(bool mute)
    {
        PlayerPrefs.SetInt(Settings.PP_MUSIC_MUTE, mute ? 1 : 0);
        UpdateMute();
    }

    /// <summary>The player mutes or unmutes the sounds; the choice is kept.</summary>
    public void MuteSound(bool mute)
    {
        PlayerPrefs.SetInt(Settings.PP_SOUND_MUTE, mute ? 1 : 0);
        UpdateMute();
    }

    private List<Sound> _baseSounds;

    /// <summary>Loads the game's sounds (the player's mute applies from here), then plays the music.</summary>
    public IEnumerator PreloadBase()
    {
        UpdateMute();
        // Only the sounds listed here are waited on; a sound left out loads on its first
        // PlaySound.
        _baseSounds = new List<Sound>
        {
            notEnoughResources,
            buttonClick,
            sellEnergyClick,
            buildingItemClick,
            
            upgradeBoughtClick,
            researchBoughtClick,
            buildingMarkerPlaced,

            buildingMarkerRemoved,
            buildingPlaced,
            buildingCancelled,

            eraseMarkerPlaced,
            eraseMarkerRemoved,
            erasePlaced,
            eraseCancelled,

            robotDialogue,
            
            coinsLoot
        };

        foreach (var sound in _baseSounds)
        {
            sound.Preload();
        }

        // Completion waits for the slowest load, because every clip must be non-null.
        yield return new WaitUntil(() => _baseSounds.All(s => s.IsLoaded));

        OnPreloadComplete?.Invoke();
        // This yield ends when the first loop pass ends, since each pass continues the loop in a
        // new coroutine.
        yield return StartCoroutine(coroMusicLoop());
    }
    
    IEnumerator coroMusicLoop()
    {
            if (music == null || music.Length == 0)
                yield break;
            // Each pass picks a random track, so the same track can repeat.
            musicSource.clip = music[UnityEngine.Random.Range(0, music.Length)];
            yield return new WaitUntil(() => !_musicPaused);
            if(!musicSource.isPlaying) 
            {
                musicSource.Play();
                Debug.Log("paso candado de dios, track:" + musicSource.clip.name + " lenght: " + musicSource.time);
            }
            // A 120 s clip at time scale 1 waits 121 s; at time scale 0.5 it waits 241 s of
            // WaitForSeconds.
            yield return new WaitForSeconds(musicSource.clip.length / Time.timeScale + 1f);
            // Starting a fresh coroutine instead of looping makes this pass end right after the
            // next one begins.
            StartCoroutine(coroMusicLoop());
    }
    
    public void PlayMusicSequence()
    {
        StartCoroutine(coroMusicLoop());
    }
    
    public void PlaySound(Sound sound, bool oneShot = true, float volume = 1)
    {
        // When the clip is not loaded yet, this loads it, stores it and calls again with the same
        // arguments, so the sound plays late rather than not at all.
        if (sound.Clip == null)
        {
            sound.asset.LoadAssetAsync<AudioClip>().Completed += handle =>
            {
                sound.SetClip(handle.Result);
                PlaySound(sound, oneShot, volume); 
            };

            return;
        }

        if (oneShot)
            soundSource.PlayOneShot(sound.Clip);
        else
        {
            // Sounds that are not one-shots replace the source's clip and stop anything already
            // playing there.
            StopSound();
            soundSource.clip = sound.Clip;
            soundSource.Play();
        }        
    }

    public void StopSound()
    {
        soundSource.Stop();
    }

    public void OnButtonClick()
    {
        PlaySound(buttonClick);
    }

    /// <summary>The music's volume; muted music stays silent.</summary>
    public void SetMusicVolume(float volume)
    {
        // The mute setting wins over any requested volume.
        if (PlayerPrefs.GetInt(Settings.PP_MUSIC_MUTE) == 1)
            volume = 0f;
        musicSource.volume = volume;
    }
}
