// Stand-in for the Unity engine's audio (UnityEngine.AudioSource, AudioListener): a played clip runs on game time
// and stops when its length has passed; volumes are kept. Nothing is heard: what plays is recorded in
// AudioSource.Played, with the source's volume then, and logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        private bool _playing;
        private float _start;

        /// <summary>Every clip played so far, oldest first, with its source and the source's volume.</summary>
        public static readonly List<(AudioSource source, AudioClip clip, float volume)> Played = new List<(AudioSource, AudioClip, float)>();

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool isPlaying => _playing && m_Clip != null && Time.time - _start < m_Clip.length;
        public float time => isPlaying ? Time.time - _start : 0f;

        public void Play()
        {
            _playing = true;
            _start = Time.time;
            Record(m_Clip);
        }

        /// <summary>A one-shot sound plays beside the source's clip and leaves its state alone.</summary>
        public void PlayOneShot(AudioClip clip) => Record(clip);

        private void Record(AudioClip clip)
        {
            Played.Add((this, clip, m_Volume));
            Debug.Log($"[Audio] {name} plays {(clip != null ? clip.name : "nothing")} at volume {m_Volume}");
        }

        public void Stop() => _playing = false;
    }

    public sealed class AudioListener : Behaviour
    {
        private static float _volume = 1f;

        public static float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }
    }
}
