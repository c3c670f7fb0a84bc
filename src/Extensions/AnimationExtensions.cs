/*
 * Coroutine helpers for the legacy Animation component: play a clip and wait until it ends.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Extensions
{
    public static class AnimationExtensions
    {
        /// <summary>
        /// Plays the named clip and yields once a frame while it is still playing.
        /// </summary>
        public static IEnumerator WhilePlaying(this UnityEngine.Animation animation, string animationName)
        {
            animation.Play(animationName);
            while (animation.IsPlaying(animationName))
            {
                yield return null;
            }
        }
    }
}
