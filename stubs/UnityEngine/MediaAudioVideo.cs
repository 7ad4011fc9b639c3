// Stand-in for Unity's AudioSource, AudioClip and UnityEngine.Video (VideoPlayer, VideoClip): they play for the clip's length in game time, silently (plain C#; Unity is not here).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Settable here so a clip can be given any length; Unity's AudioClip.length is read-only.
        /// </summary>
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        [System.NonSerialized] private float _time;
        private AudioClip _clip;

        public AudioClip clip { get => _clip; set { _clip = value; isPlaying = false; } }
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; }
        [field: System.NonSerialized] public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!clip) return;
            _time = 0f;
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        private void OnEnable()
        {
            if (playOnAwake) Play();
        }

        private void OnDisable() => Stop();

        private void Update()
        {
            if (!isPlaying) return;
            _time += Time.deltaTime;
            if (_time < clip.length) return;
            if (loop) _time -= clip.length; else isPlaying = false;
        }

        internal override string Describe() => enabled && isPlaying ? "audio " + clip.name + " playing" : null;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        /// <summary>
        /// A settable float here; Unity's VideoClip.length is a read-only double.
        /// </summary>
        public float length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        [System.NonSerialized] private float _time;
        private VideoClip _clip;

        public event EventHandler loopPointReached;
        public VideoClip clip { get => _clip; set { _clip = value; Stop(); } }
        [field: System.NonSerialized] public bool isPlaying { get; private set; }

        // From the start; a call while it plays changes nothing.
        public void Play()
        {
            if (!clip || isPlaying) return;
            _time = 0f;
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        /// <summary>
        /// Plays on every enable, as this stub has no playOnAwake switch; Unity's VideoPlayer has
        /// one.
        /// </summary>
        private void OnEnable() => Play();

        private void OnDisable() => Stop();

        private void Update()
        {
            if (!isPlaying) return;
            _time += Time.deltaTime;
            if (_time < clip.length) return;
            isPlaying = false;
            loopPointReached?.Invoke(this);
        }

        internal override string Describe() => enabled ? "video " + (clip ? clip.name : "none") + (isPlaying ? " playing" : " stopped") : null;
    }
}
