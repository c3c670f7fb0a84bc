/*
 * Stand-in for Unity's (Shuriken) ParticleSystem, in its Unity 4 form: it keeps the settings the code
 * sets and whether it plays. It plays on awake, as a particle system does by default; a play lasts a
 * fixed short time unless the system loops (looping is off unless the code turns it on). Nothing is drawn.
 */
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>How long a play lasts, in seconds at playback speed 1.</summary>
        public const float PlaySeconds = 1f;

        private bool _playing;
        private float _playedAt;

        public bool loop { get; set; }
        public bool enableEmission { get; set; } = true;
        public Color startColor { get; set; } = Color.white;
        public float startLifetime { get; set; } = 5f;
        public float playbackSpeed { get; set; } = 1f;

        public bool isPlaying
        {
            get { return _playing && (loop || Time.time < _playedAt + PlaySeconds / playbackSpeed); }
        }

        private void Awake()
        {
            Play(false);
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            _playing = true;
            _playedAt = Time.time;
            if (withChildren) foreach (var child in GetComponentsInChildren<ParticleSystem>(true)) child.Play(false);
        }

        /// <summary>Whether it (and, with children, any child system) still has particles: while it plays.</summary>
        public bool IsAlive(bool withChildren)
        {
            if (!withChildren) return isPlaying;
            foreach (var system in GetComponentsInChildren<ParticleSystem>(true))
                if (system.isPlaying) return true;
            return false;
        }
    }
}
