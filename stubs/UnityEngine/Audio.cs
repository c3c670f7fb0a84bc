/*
 * Stand-ins for Unity's audio: a clip is a blank placeholder; a source keeps whether it plays, and a
 * play lasts a fixed short time. Nothing is heard.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>How long a play lasts, in seconds.</summary>
        public const float PlaySeconds = 1f;

        private float _playedAt = float.NegativeInfinity;

        public bool isPlaying
        {
            get { return Time.time < _playedAt + PlaySeconds; }
        }

        public void Play()
        {
            _playedAt = Time.time;
        }
    }
}
