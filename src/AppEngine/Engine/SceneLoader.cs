/*
 * Loads a scene from a coroutine: it waits for the end of the current frame, so the caller's click
 * handling finishes, then loads the scene by name.
 */
using System.Collections;

using UnityEngine;

namespace Assets.Scripts.AppEngine.Engine
{
    public static class SceneLoader
    {
        public static IEnumerator LoadLevel(string sceneName)
        {
            yield return new WaitForEndOfFrame();
            Application.LoadLevel(sceneName);
        }
    }
}
