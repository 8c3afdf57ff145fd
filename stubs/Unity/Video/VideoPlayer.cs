// Stand-in for the Unity engine's video player (UnityEngine.Video): a played clip runs on game time; when its length
// has passed, loopPointReached is raised and the player stops, or starts again when looping. Nothing is shown.
namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        /// <summary>
        /// Every clip lasts one second here; Unity reports the clip's real length.
        /// </summary>
        public double length => 1.0;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        [SerializeField] private VideoClip m_Clip;
        [SerializeField] private bool m_Looping;
        private double _time;
        private float _stamp;
        private int _run;

        public event EventHandler loopPointReached;

        public VideoClip clip { get => m_Clip; set { Stop(); m_Clip = value; } }
        public bool isLooping { get => m_Looping; set => m_Looping = value; }
        public bool isPlaying { get; private set; }
        public double length => m_Clip != null ? m_Clip.length : 0.0;

        public double time
        {
            get => isPlaying ? System.Math.Min(_time + (Time.time - _stamp), length) : _time;
            set
            {
                _time = System.Math.Max(0.0, System.Math.Min(value, length));
                if (isPlaying) Schedule();
            }
        }

        public void Play()
        {
            if (isPlaying || m_Clip == null) return;
            isPlaying = true;
            Schedule();
        }

        public void Pause()
        {
            _time = time;
            isPlaying = false;
            _run++;
        }

        public void Stop()
        {
            _time = 0.0;
            isPlaying = false;
            _run++;
        }

        private void Schedule()
        {
            _stamp = Time.time;
            int run = ++_run;
            EngineLoop.AddTimer(this, (float)(length - _time), () =>
            {
                if (run != _run) return;
                if (m_Looping)
                {
                    _time = 0.0;
                    Schedule();
                }
                else Stop();
                loopPointReached?.Invoke(this);
            });
        }
    }
}
