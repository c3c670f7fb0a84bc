/*
 * Stand-ins for Unity's audio: a clip is a blank placeholder, and a source keeps the clip, volume,
 * loop and mute settings the code gives it; there is no sound device, so it plays nothing.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
