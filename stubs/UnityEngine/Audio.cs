/*
 * Stand-ins for Unity's audio: a clip is a blank placeholder, and a source plays nothing.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no sound device: playing has nothing to do.</summary>
        public void Play()
        {
        }
    }
}
